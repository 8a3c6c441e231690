using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Chip_Bar_Klasse;
using Chip_Bar_Klasse_Chip;
using Chip_Bar_Klasse_Spiegel;
using Chip_Bar_Klasse_Focus;
using Chip_Bar_Klasse_Register;
using Chip_Bar_Klasse_Sueddeutsche;
using Chip_Bar_News;

namespace Chip_Bar
{
    // Name der Hauptklasse
    public class Fenster : System.Windows.Forms.Form
    {
        // Aktuelles Arbeitsverzeichnis setzen. 
        private String Arbeitsverzeichnis = System.IO.Directory.GetCurrentDirectory(); 

        // Timer Variablen deklarieren.
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Created disabled and its tick handler is empty, so it has no visible effect.
        /// </summary>
        private System.Windows.Forms.Timer Effekt_Timer;

        // restliche Variablen dekalrieren
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox ChipLogo;
        private System.Windows.Forms.PictureBox HeiseLogo;
        private System.Windows.Forms.PictureBox SpiegelLogo;
        private System.Windows.Forms.PictureBox FocusLogo;
        private System.Windows.Forms.PictureBox RegisterLogo;
        private System.Windows.Forms.PictureBox SueddeutscheLogo;

        // Konstruktion
        public Fenster()
        {
            //
            // Erforderlich für Unterstützung des Windows Form-Designer
            //
            InitializeComponent();
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components can be null if disposal happens before InitializeComponent created
                // it.
                if (components != null) 
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            // Basiert Fenster Größe setzen
            this.AutoScaleBaseSize = new System.Drawing.Size(5,13);
            // Hintergrundfarbe setzen
            this.BackColor = System.Drawing.Color.FromArgb(95,100,255);

            // Rahmen setzen:
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            // Max. Button nicht Bedienbar:
            this.MaximizeBox = false;
            // Min. Button Bedienbar:
            this.MinimizeBox = true;
            // In der Leiste der offenen Fenster zeigen:
            this.ShowInTaskbar = true;
             
            // Programmdaten einstellen
            this.Name = "Fenster";
            // Leicht durchsichtig:
            this.Opacity = 0.9;
            // Immer im Vordergrund zeigen:
            this.TopMost = true;  
            this.Text = "CHIP-BAR";

            // Verknüpfen wo Form Load ist.
            this.Load += new System.EventHandler(this.Fenster_Load);
            this.LocationChanged += new System.EventHandler(this.Fenster_LocationChanged);                       

            // Container für die Komponenten erzeugen
            this.components = new System.ComponentModel.Container();

            // Erzeugen und Konfiguration der Timer.
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Effekt_Timer = new System.Windows.Forms.Timer(this.components);
            this.timer1.Enabled = true;
            this.timer1.Interval = 300000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.Effekt_Timer.Enabled = false;
            this.Effekt_Timer.Interval = 50;
            this.Effekt_Timer.Tick += new System.EventHandler(this.Effekt_Timer_Tick);

            // PictureBoxen für die Logos erzeigen, Location einstellen und Verknüpfen.
            //PictureBox1
            this.ChipLogo = new System.Windows.Forms.PictureBox();
            this.ChipLogo.Location = new System.Drawing.Point(10, 40);
            this.ChipLogo.Name = "ChipLogo";
            this.ChipLogo.Size = new System.Drawing.Size(70, 30);
            this.ChipLogo.Anchor = AnchorStyles.Left;
            this.ChipLogo.Click += new System.EventHandler(this.ChipLogo_Click);

            //PictureBox2
            this.HeiseLogo = new System.Windows.Forms.PictureBox();
            this.HeiseLogo.Location = new System.Drawing.Point(100, 40);
            this.HeiseLogo.Name = "HeiseLogo";
            this.HeiseLogo.Size = new System.Drawing.Size(70, 30);
            this.HeiseLogo.Anchor = AnchorStyles.Left;
            this.HeiseLogo.Click += new System.EventHandler(this.HeiseLogo_Click);

            // PictureBox3
            this.SpiegelLogo = new System.Windows.Forms.PictureBox();
            this.SpiegelLogo.Location = new System.Drawing.Point(10, 80);
            this.SpiegelLogo.Name = "SpiegelLogo";
            this.SpiegelLogo.Size = new System.Drawing.Size(70, 30);
            this.SpiegelLogo.Anchor = AnchorStyles.Left;
            this.SpiegelLogo.Click += new System.EventHandler(this.SpiegelLogo_Click);

            //PictureBox4
            this.FocusLogo = new System.Windows.Forms.PictureBox();
            this.FocusLogo.Location = new System.Drawing.Point(100, 80);
            this.FocusLogo.Name = "FocusLogo";
            this.FocusLogo.Size = new System.Drawing.Size(70, 30);
            this.FocusLogo.Anchor = AnchorStyles.Left;
            this.FocusLogo.Click += new System.EventHandler(this.FocusLogo_Click);

            //PictureBox5
            this.RegisterLogo = new System.Windows.Forms.PictureBox();
            this.RegisterLogo.Location = new System.Drawing.Point(10, 120);
            this.RegisterLogo.Name = "RegisterLogo";
            this.RegisterLogo.Size = new System.Drawing.Size(70, 30);
            this.RegisterLogo.Anchor = AnchorStyles.Left;
            this.RegisterLogo.Click += new System.EventHandler(this.RegisterLogo_Click);

            //PictureBox6
            this.SueddeutscheLogo = new System.Windows.Forms.PictureBox();
            this.SueddeutscheLogo.Location = new System.Drawing.Point(100, 120);
            this.SueddeutscheLogo.Name = "SueddeutscheLogo";
            this.SueddeutscheLogo.Size = new System.Drawing.Size(70, 30);
            this.SueddeutscheLogo.Anchor = AnchorStyles.Left;
            this.SueddeutscheLogo.Click += new System.EventHandler(this.SueddeutscheLogo_Click);            


            // Logos als Bilder in die PB laden.
            String bilder = System.IO.Directory.GetCurrentDirectory();
   
             // Icon und Logos laden
            try
            {                
                this.Icon = new Icon(bilder + "\\Logos\\das_c.ico");
                this.HeiseLogo.Image = new Bitmap(bilder + "/Logos/heiselogo.jpg");     
                this.ChipLogo.Image = new Bitmap(bilder + "/Logos/chiplogo.jpg");
                this.SpiegelLogo.Image = new Bitmap(bilder + "/Logos/spiegellogo.jpg");
                this.FocusLogo.Image = new Bitmap(bilder + "/Logos/focuslogo.jpg");
                this.RegisterLogo.Image = new Bitmap(bilder + "/Logos/registerlogo.jpg");
                this.SueddeutscheLogo.Image = new Bitmap(bilder + "/Logos/sueddeutschelogo.jpg");
            }
            catch (Exception )
            {
                System.Windows.Forms.MessageBox.Show((bilder) + "\n" +
                    "Fehler: Ihnen fehlt eine Bilddatei.\n" +
                    "Diese Dateien sind nötig:\n" +
                    "das_c.ico\n" +
                    "chiplogo.bmp\n" +
                    "heiselogo.bmp\n" +
                    "spiegellogo.bmp\n"+
                    "focuslogo.bmp\n"+
                    "registerlogo.bmp\n"+
                    "sueddeutschelogo.bmp\n"+
                    "Bitte legen Sie die Datei im Format 70x30 Pixel im Arbeitsverzeichnis des Programmes an.");
            }

            // Picturboxen dem Laden.
            this.Controls.AddRange(new Control[] {this.HeiseLogo,this.ChipLogo,this.SpiegelLogo,
                                                  this.FocusLogo,this.RegisterLogo,this.SueddeutscheLogo});
        }
        #endregion


        // Anweisung: Starten Sie diese Anwendung über Main.
        public static void Main()
        {
            // Runs the message loop until the bar is closed; all fetching happens on this UI
            // thread.
            Application.Run(new Fenster());
        }

        // Wenn Fenster geladen wird.
        private void Fenster_Load(object sender, System.EventArgs e)
        {
            // Abfrage ob temp Ornder schon existiert - falls nicht wird er erstellt.
            String pfad = System.IO.Directory.GetCurrentDirectory();
            // The parsers open files under temp, so the folder must exist before laden() runs
            // below.
            if (!System.IO.Directory.Exists(pfad + "\\temp"))
            {
                System.IO.Directory.CreateDirectory(pfad + "\\temp");
            }

            // Größe der Arbeitsumgebung abfragen.
            System.Drawing.Rectangle arbeitsumgebung;
            // Position den Fensters setzen. 189px vom Rechten Rande entfernen und oben anlegen.
            arbeitsumgebung = System.Windows.Forms.Screen.GetWorkingArea(this);
            // Width minus 189 places the bar near the right edge, about its 180 px client width
            // plus frame. Top minus Y is always 0, so the bar sits at the very top of the screen.
            this.DesktopLocation = new System.Drawing.Point(arbeitsumgebung.Width -189, arbeitsumgebung.Top - arbeitsumgebung.Y);                                 

            // Fenster Größe anpassen.
            this.ClientSize = new System.Drawing.Size(180, 200);

            // Funktion de die Kernaufgabe erledigt aufrufen
            this.laden();
        }

        // Funktion die die Kernaufgabe erledigt: Logos Updaten / mit Infos Laden.
        public void laden()
        {
            // Each fetch and parse blocks the UI thread; the bar does not respond until all six
            // sites are processed.
            MyGetWebHeise web = new MyGetWebHeise("http://www.heise.de");

            // Heise-News-Überschriften auswerten
            AuswertenHeise auswertenhs = new AuswertenHeise();

            // Wenn sich Heise-News überschriften geändert haben 
            if (auswertenhs.neuenews == true)
            {
                // Alarm-Logo-Heise laden und ins Logo-Fenster legen.
                this.HeiseLogo.Image = new Bitmap(Arbeitsverzeichnis + "/Logos/heiselogoalarm.jpg");
                // Das Fenster normal anzeigen, damit die News auch gelesen werden!
                this.WindowState = FormWindowState.Normal;
            }
            
            // Hol Daten von Chip.de
            new MyGetWebChip("http://www.chip.de/news");
            AuswertenChip auswertenchip = new AuswertenChip();
            if (auswertenchip.neuenews == true)
            {
                this.ChipLogo.Image = new Bitmap(Arbeitsverzeichnis + "/Logos/chiplogoalarm.jpg");
                this.WindowState = FormWindowState.Normal;
            }

            new MyGetWebSpiegel("http://www.spiegel.de");
            AuswertenSpiegel auswertenspiegel = new AuswertenSpiegel();
            if (auswertenspiegel.neuenews == true)
            {
                this.SpiegelLogo.Image = new Bitmap(Arbeitsverzeichnis + "/Logos/spiegellogoalarm.jpg");
                this.WindowState = FormWindowState.Normal;
            }

            new MyGetWebFocus("http://news.focus.msn.de/G/g.htm");
            AuswertenFocus auswertenfocus = new AuswertenFocus();
            if (auswertenfocus.neuenews == true)
            {
                this.FocusLogo.Image = new Bitmap(Arbeitsverzeichnis + "/Logos/focuslogoalarm.jpg");
                this.WindowState = FormWindowState.Normal;
            }

            new MyGetWebRegister("http://www.theregister.co.uk");
            AuswertenRegister auswertenregister = new AuswertenRegister();
            if (auswertenregister.neuenews == true)
            {
                this.RegisterLogo.Image = new Bitmap(Arbeitsverzeichnis + "/Logos/registerlogoalarm.jpg");
                this.WindowState = FormWindowState.Normal;
            }

            new MyGetWebSueddeutsche("http://www.sueddeutsche.de");
            AuswertenSueddeutsche auswertensueddeutsche = new AuswertenSueddeutsche();
            if (auswertensueddeutsche.neuenews == true)
            {
                this.SueddeutscheLogo.Image = new Bitmap(Arbeitsverzeichnis + "/Logos/sueddeutschelogoalarm.jpg");
                this.WindowState = FormWindowState.Normal;
            }
        }

        // Timer-Ereigniss: Wenn wieder eine Zeitspanne vorbei ist. News laden
        private void timer1_Tick(object sender, System.EventArgs e)
        {
                // Re-fetches every site each tick; the tick fires again only after laden returns,
                // since both run on the UI thread.
                this.laden();
        }

        // Fenstereffekt: Effekt-Timer
        private void Effekt_Timer_Tick(object sender, System.EventArgs e)
        {
        }

        // Wenn das Fenster seine Position ändert
        private void Fenster_LocationChanged(object sender, System.EventArgs e)
        {
            // Fensterposition in variable übergeben.
            System.Drawing.Point position = this.Location;            
        }

        // Wenn man auf das Heise-Logo klickt
        private void HeiseLogo_Click(object sender, System.EventArgs e)
        {
            // Heise-News erneut Auswerten
            new MyGetWebHeise("http://www.heise.de");
            // Fetching and parsing again before opening the window makes the saved file current,
            // so the news window reads fresh data.
            AuswertenHeise auswertenhs = new AuswertenHeise();            

            // Das Heise-Logo auf ein normales Bild setzen
            this.HeiseLogo.Image = new Bitmap(Arbeitsverzeichnis + "/Logos/heiselogo.jpg");

            
            // Lage dieses Fenster holen:
            Point Pposition = this.Location;
            int posx = Pposition.X ;
            int posy = Pposition.Y ;
            
            // Newsfenster-Klasse öffnen und die Logo-Klasse dieses Fensters als 1 übergeben.
            // Lage diese Fensteres als Parameter übergeben.
            Newsfenster news = new Newsfenster(1,posx,posy);
            news.Show();
        }

        // Wenn man auf das Chip-Logo klickt
        private void ChipLogo_Click(object sender, System.EventArgs e)
        {
            // Chip-News erneut Auswerten
            new MyGetWebChip("http://www.chip.de/news");
            AuswertenChip auswertenchip = new AuswertenChip();

            // Logo auf normales Bild setzen.
            this.ChipLogo.Image = new Bitmap(Arbeitsverzeichnis + "/Logos/chiplogo.jpg");

            // Lage dieses Fenster holen:
            Point Pposition = this.Location;
            int posx = Pposition.X ;
            int posy = Pposition.Y ;

            // Newsfenster-Klasse öffnen und die Logo-Klasse dieses Fensters als 2 übergeben.
            // Lage diese Fensteres als Parameter übergeben.
            Newsfenster news = new Newsfenster(2,posx,posy);
            news.Show();
        }

        // Wenn man auf das Spiegel-Logo klickt
        private void SpiegelLogo_Click(object sender, System.EventArgs e)
        {
            // Spiegel-News erneut Auswerten
            new MyGetWebSpiegel("http://www.spiegel.de");
            AuswertenSpiegel auswertenspiegel = new AuswertenSpiegel();

            // Logo auf normales Bild setzen.
            this.SpiegelLogo.Image = new Bitmap(Arbeitsverzeichnis + "/Logos/spiegellogo.jpg");

            // Lage dieses Fenster holen:
            Point Pposition = this.Location;
            int posx = Pposition.X ;
            int posy = Pposition.Y ;

            // Newsfenster-Klasse öffnen und die Logo-Klasse dieses Fensters als 3 übergeben.
            // Lage diese Fensteres als Parameter übergeben.
            Newsfenster news = new Newsfenster(3,posx,posy);
            news.Show();
        }

        // Wenn man auf das Focus-Logo klickt
        private void FocusLogo_Click(object sender, System.EventArgs e)
        {
            // Focus-News erneut Auswerten
            new MyGetWebFocus("http://news.focus.msn.de/G/g.htm");
            AuswertenFocus auswertenfocus = new AuswertenFocus();

            // logo auf normales Bidl setzen
            this.FocusLogo.Image = new Bitmap(Arbeitsverzeichnis + "/Logos/focuslogo.jpg");

            // Lage dieses Fenster holen:
            Point Pposition = this.Location;
            int posx = Pposition.X ;
            int posy = Pposition.Y ;

            // Newsfenster-Klasse öffnen und die Logo-Klasse dieses Fensters als 4 übergeben.
            // Lage diese Fensteres als Parameter übergeben.
            Newsfenster news = new Newsfenster(4,posx,posy);
            news.Show();
        }

        // Wenn man auf das Register-Logo klickt
        private void RegisterLogo_Click(object sender, System.EventArgs e)
        {
            // Register-News erneut Auswerten
            new MyGetWebRegister("http://www.theregister.co.uk");
            AuswertenRegister auswertenregister = new AuswertenRegister();

            // logo auf normales Bidl setzen
            this.RegisterLogo.Image = new Bitmap(Arbeitsverzeichnis + "/Logos/registerlogo.jpg");

            // Lage dieses Fenster holen:
            Point Pposition = this.Location;
            int posx = Pposition.X;
            int posy = Pposition.Y;

            // Newsfenster-Klasse öffnen und die Logo-Klasse dieses Fensters als 5 übergeben.
            // Lage diese Fensteres als Parameter übergeben.
            Newsfenster news = new Newsfenster(5, posx, posy);
            news.Show();
        }

        // Wenn man auf das Sueddeutsche-Logo klickt
        private void SueddeutscheLogo_Click(object sender, System.EventArgs e)
        {
            // Sueddeutsche-News erneut Auswerten
            new MyGetWebSueddeutsche("http://www.sueddeutsche.de");
            AuswertenSueddeutsche auswertensueddeutsche = new AuswertenSueddeutsche();

            // logo auf normales Bidl setzen
            this.SueddeutscheLogo.Image = new Bitmap(Arbeitsverzeichnis + "/Logos/sueddeutschelogo.jpg");

            // Lage dieses Fenster holen:
            Point Pposition = this.Location;
            int posx = Pposition.X;
            int posy = Pposition.Y;

            // Newsfenster-Klasse öffnen und die Logo-Klasse dieses Fensters als 6 übergeben.
            // Lage diese Fensteres als Parameter übergeben.
            Newsfenster news = new Newsfenster(6, posx, posy);
            news.Show();
        }

        public void einblenden()
        {
        }
    }
}
