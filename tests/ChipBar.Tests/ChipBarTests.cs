/*
 * Runs xUnit tests of the news bar against a local HTTP server that all web requests reach through
 * the default proxy. The server is started once for all tests and builds its pages from headline
 * files written into a shared folder. Each test gets a fresh working folder with temp and Logos
 * subfolders, and that folder becomes the process's current directory. Tests load sites, parse
 * them, open the bar and news windows and fire their protected handlers by reflection. They then
 * check the saved lists, logo colours, window texts and window positions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Chip_Bar;
using Chip_Bar_Klasse;
using Chip_Bar_Klasse_Chip;
using Chip_Bar_Klasse_Eindeutschen;
using Chip_Bar_Klasse_Focus;
using Chip_Bar_Klasse_Register;
using Chip_Bar_Klasse_Spiegel;
using Chip_Bar_Klasse_Sueddeutsche;
using Chip_Bar_News;
using Xunit;

// Die Klassen arbeiten im aktuellen Verzeichnis des Prozesses: Tests nacheinander.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChipBar.Tests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so the constructor and Dispose wrap each test
    /// and no state but the static server carries over.
    /// </summary>
    public class ChipBarTests : IDisposable
    {
        // Die sechs Seiten in der Reihenfolge der Logos 1 bis 6 (Newsfenster) mit Pfadmuster und Adressanfang.
        private static readonly string[] seiten = { "heise", "chip", "spiegel", "focus", "register", "sueddeutsche" };
        /// <summary>
        /// Each path pattern takes the headline number, and its index matches the site in seiten
        /// and the logo in logos.
        /// </summary>
        private static readonly string[] pfade = { "/newsticker/data/meldung-{0}/", "/news/c_news_{0}.html",
            "/politik/artikel-{0}.html", "/G/meldung-{0}.htm", "/2006/12/story_{0}/", "/artikel/{0}/" };
        private static readonly string[] anfaenge = { "http://www.heise.de", "http://www.chip.de", "http://www.spiegel.de",
            "http://news.focus.msn.de", "http://www.theregister.co.uk", "www.sueddeutsche.de" };
        private static readonly string[] logos = { "HeiseLogo", "ChipLogo", "SpiegelLogo", "FocusLogo", "RegisterLogo", "SueddeutscheLogo" };

        // Der Stand-in der Nachrichtenseiten läuft einmal für alle Tests und liest seine Dateien aus diesem Ordner.
        private static readonly string seitenordner = Path.Combine(Path.GetTempPath(), "chipbar-seiten-" + Guid.NewGuid());
        /// <summary>
        /// Static initializers run in textual order, so seitenordner must stay above this field or
        /// StandInStarten would receive null.
        /// </summary>
        private static readonly int port = StandInStarten();
        /// <summary>
        /// Unique per instance, so a test never sees files left behind by another test.
        /// </summary>
        private readonly string ordner = Path.Combine(Path.GetTempPath(), "chipbar-" + Guid.NewGuid());

        /// <summary>
        /// Returns the port that the local server listens on after it has been started on a
        /// background thread.
        /// </summary>
        private static int StandInStarten()
        {
            Directory.CreateDirectory(seitenordner);
            // Binding port 0 makes the system pick a free port, which is read and released so the
            // server can take it.
            TcpListener frei = new TcpListener(IPAddress.Loopback, 0);
            frei.Start();
            int p = ((IPEndPoint)frei.LocalEndpoint).Port;
            frei.Stop();
            string[] argumente = { p.ToString(), seitenordner };
            // IsBackground keeps the never-ending server thread from holding the test process
            // open.
            new Thread(() => NewsSeiten.Server.Main(argumente)) { IsBackground = true }.Start();
            // Gives the server time to begin listening before the first request arrives.
            Thread.Sleep(500);
            return p;
        }

        public ChipBarTests()
        {
            Directory.CreateDirectory(Path.Combine(ordner, "temp"));
            Directory.CreateDirectory(Path.Combine(ordner, "Logos"));
            // The Logos folder from the build output is copied so the working directory holds it
            // next to temp.
            foreach (string logo in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logos")))
                File.Copy(logo, Path.Combine(ordner, "Logos", Path.GetFileName(logo)));
            Directory.SetCurrentDirectory(ordner);
            // Requests for the real site addresses go through this proxy and are answered by the
            // local server.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            // Every test starts with twelve headlines per site, the first titled "Erste Meldung".
            foreach (string seite in seiten)
                Schlagzeilen(seite, "Erste Meldung", 12);
        }

        public void Dispose()
        {
            // Windows left open by a test are closed, so a later test's OpenForms.Last() finds its
            // own window.
            foreach (Form fenster in Application.OpenForms.Cast<Form>().ToList())
                fenster.Dispose();
            // Moves out of the folder first, so the folder being deleted is no longer the working
            // directory.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Directory.Delete(ordner, true);
        }

        // Titel der Meldung i, mit Zeichen, die die Seiten als Entity schreiben.
        private static string Titel(int i, string erste)
        {
            // For example, i = 3 gives "Meldung 3: Größe “Ä” – \"Café\"", and i = 0 gives the
            // caller's first title.
            return i == 0 ? erste : "Meldung " + i + ": Größe “Ä” – \"Café\"";
        }

        // Voller Link der Meldung i von Seite s, wie ihn die Auswertung speichert.
        private static string Link(int s, int i)
        {
            return anfaenge[s] + string.Format(pfade[s], i);
        }

        // Schreibt die Schlagzeilen-Datei einer Seite für den Stand-in.
        private static void Schlagzeilen(string seite, string erste, int anzahl)
        {
            string muster = pfade[Array.IndexOf(seiten, seite)];
            // Each line is title|path, and Süddeutsche lines carry a leading "Dach i|", so i = 2
            // gives "Dach 2|Meldung 2: …|/artikel/2/".
            File.WriteAllLines(Path.Combine(seitenordner, seite + ".txt"), Enumerable.Range(0, anzahl).Select(i =>
                (seite == "sueddeutsche" ? "Dach " + i + "|" : "") + Titel(i, erste) + "|" + string.Format(muster, i)));
        }

        // Wie laden() in Fenster für eine Seite: abrufen, auswerten, neuenews.
        private static bool Laden(string seite)
        {
            // Each MyGetWeb constructor does the fetch, then the matching Auswerten constructor
            // parses the fetched file and reports through neuenews.
            switch (seite)
            {
                case "heise": new MyGetWebHeise("http://www.heise.de"); return new AuswertenHeise().neuenews;
                case "chip": new MyGetWebChip("http://www.chip.de/news"); return new AuswertenChip().neuenews;
                case "spiegel": new MyGetWebSpiegel("http://www.spiegel.de"); return new AuswertenSpiegel().neuenews;
                case "focus": new MyGetWebFocus("http://news.focus.msn.de/G/g.htm"); return new AuswertenFocus().neuenews;
                case "register": new MyGetWebRegister("http://www.theregister.co.uk"); return new AuswertenRegister().neuenews;
                default: new MyGetWebSueddeutsche("http://www.sueddeutsche.de"); return new AuswertenSueddeutsche().neuenews;
            }
        }

        // Ruft eine geschützte On...-Methode auf, wie es ein Klick, Takt oder Fokusverlust täte.
        private static void Ausloesen(object ziel, string methode, params object[] argumente)
        {
            // Protected methods inherited from Control or Form are found with NonPublic, and a
            // missing name ends in a NullReferenceException.
            ziel.GetType().GetMethod(methode, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ziel, argumente);
        }

        private static System.Windows.Forms.Timer Zeitgeber(Form fenster)
        {
            // Reads the private field timer1, so a form without it fails here with a
            // NullReferenceException.
            return (System.Windows.Forms.Timer)fenster.GetType().GetField("timer1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fenster);
        }

        /// <summary>
        /// Samples pixel (35, 15) and counts a green value below 128 as alarm; white has green 255
        /// and pure red has 0.
        /// </summary>
        private static bool Alarm(Fenster bar, string logo)
        {
            // Die Alarm-Logos sind rot, die normalen weiß.
            return ((Bitmap)((PictureBox)bar.Controls[logo]).Image).GetPixel(35, 15).G < 128;
        }

        /// <summary>
        /// Yields one argument row per site, so the theory runs six times.
        /// </summary>
        public static IEnumerable<object[]> AlleSeiten()
        {
            return seiten.Select(s => new object[] { s });
        }

        [Theory]
        [MemberData(nameof(AlleSeiten))]
        public void Abruf_speichert_Liste_und_meldet_neue_erste_Schlagzeile(string seite)
        {
            int s = Array.IndexOf(seiten, seite);
            // The first load after the constructor finds a first headline not yet saved, so it
            // reports news.
            Assert.True(Laden(seite));

            List<string> erwartet = new List<string>();
            // Chip keeps only ten of the twelve headlines, and all other sites keep twelve.
            for (int i = 0; i < (seite == "chip" ? 10 : 12); i++)
            {
                if (seite == "sueddeutsche")
                {
                    // Jede Schlagzeile steht zweimal: mit dem Link davor und mit ihrem eigenen.
                    string zeile = "Dach " + i + ": " + Titel(i, "Erste Meldung");
                    // For i = 0 the earlier link is empty, and for i = 1 it is Link(5, 0) followed
                    // by "Dach 1: …" and Link(5, 1).
                    erwartet.AddRange(new[] { zeile, i == 0 ? "" : Link(s, i - 1), zeile, Link(s, i) });
                }
                else
                    erwartet.AddRange(new[] { Titel(i, "Erste Meldung"), Link(s, i) });
            }
            Assert.Equal(erwartet, File.ReadAllLines(Path.Combine("temp", seite + ".txt")));

            // Loading again with an unchanged first headline reports nothing new.
            Assert.False(Laden(seite));
            Schlagzeilen(seite, "Neue erste Meldung", 12);
            Assert.True(Laden(seite));

            // Eine Seite ohne Schlagzeilen und ein gescheiterter Abruf lassen die gespeicherte Liste
            // stehen und keine Datei offen: der nächste Abruf meldet die neue erste Schlagzeile.
            string[] gespeichert = File.ReadAllLines(Path.Combine("temp", seite + ".txt"));
            // With zero lines the server page holds no headlines.
            Schlagzeilen(seite, "", 0);
            Assert.False(Laden(seite));
            // Nothing listens on port 1, so this fetch fails.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", 1);
            Assert.False(Laden(seite));
            // Restored before the next load so the server can be reached again.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            Assert.Equal(gespeichert, File.ReadAllLines(Path.Combine("temp", seite + ".txt")));
            Schlagzeilen(seite, "Dritte erste Meldung", 12);
            Assert.True(Laden(seite));

            // Ein Abruf, der mitten in der Seite abbricht, schreibt die empfangenen Zeilen ganz in test<seite>.txt.
            string[] gefiltert = File.ReadAllLines(Path.Combine("temp", "test" + seite + ".txt"));
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", AbbrechenderProxy());
            Assert.False(Laden(seite));
            Assert.Equal(gefiltert, File.ReadAllLines(Path.Combine("temp", "test" + seite + ".txt")));
        }

        // Proxy für eine Anfrage: holt die Seite vom Stand-in und bricht die Verbindung vor dem letzten Chunk ab.
        private static int AbbrechenderProxy()
        {
            // Port 0 gives a free port, and the listener is bound before the port is returned, so
            // no request can come too early.
            TcpListener lauscher = new TcpListener(IPAddress.Loopback, 0);
            lauscher.Start();
            new Thread(() =>
            {
                using (TcpClient client = lauscher.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader sr = new StreamReader(stream);
                    string adresse = sr.ReadLine().Split(' ')[1];
                    // Skips the request headers up to the blank line.
                    while (sr.ReadLine() != "") { }
                    byte[] seite = new WebClient { Proxy = new WebProxy("127.0.0.1", port) }.DownloadData(adresse);
                    // The chunk header announces the whole page as one chunk, but the terminating
                    // zero-length chunk is never sent, so the client sees the connection end
                    // before the last chunk.
                    byte[] kopf = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\n\r\n" + seite.Length.ToString("x") + "\r\n");
                    stream.Write(kopf, 0, kopf.Length);
                    stream.Write(seite, 0, seite.Length);
                }
                // Stops after one request, so each call serves exactly one fetch.
                lauscher.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)lauscher.LocalEndpoint).Port;
        }

        [Fact]
        public void Start_zeigt_Alarmlogos_und_Klick_oeffnet_Newsfenster_der_Seite()
        {
            Directory.Delete("temp");
            string[] titel = { "Heise Online: News", "CHIP Online: News", "Spiegel Online: News", "Focus Online: News",
                "The Register: News", "sueddeutsche.de: News" };
            Fenster bar = new Fenster();
            bar.Show();
            Assert.True(Directory.Exists("temp"));
            for (int i = 0; i < 6; i++)
            {
                // No list has been saved yet, so every logo starts in alarm.
                Assert.True(Alarm(bar, logos[i]));
                // The new headline is written before the click so the opened window must show a
                // fresh load.
                Schlagzeilen(seiten[i], "Nach dem Klick", 12);
                Ausloesen(bar.Controls[logos[i]], "OnClick", EventArgs.Empty);
                Assert.False(Alarm(bar, logos[i]));
                // The window opened by the click is the most recently opened form.
                Form news = Application.OpenForms.Cast<Form>().Last();
                Assert.Equal(titel[i], news.Text);
                // The window's first control holds the text, and each headline ends with a
                // newline.
                Assert.StartsWith((i == 5 ? "Dach 0: " : "") + "Nach dem Klick\n", news.Controls[0].Text);
            }
        }

        [Fact]
        public void Fuenf_Minuten_Takt_zeigt_Alarm_nur_fuer_geaenderte_Seite()
        {
            // Saving every site first means the new bar finds nothing new and shows no alarm.
            foreach (string seite in seiten)
                Laden(seite);
            Fenster bar = new Fenster();
            bar.Show();
            Assert.DoesNotContain(logos, logo => Alarm(bar, logo));

            System.Windows.Forms.Timer takt = Zeitgeber(bar);
            Assert.True(takt.Enabled);
            // 300000 ms is five minutes.
            Assert.Equal(300000, takt.Interval);
            Schlagzeilen("spiegel", "Neue erste Meldung", 12);
            // The tick reloads all sites, and only Spiegel's first headline has changed.
            Ausloesen(takt, "OnTick", EventArgs.Empty);
            Assert.Equal(new[] { "SpiegelLogo" }, logos.Where(logo => Alarm(bar, logo)));
        }

        [Fact]
        public void Newsfenster_zeigt_Schlagzeilen_fett_vor_ihrem_Link()
        {
            Laden("heise");
            Laden("sueddeutsche");

            // Höchstens zwanzig Einträge, also zehn der zwölf Schlagzeilen.
            Newsfenster heise = new Newsfenster(1, 500, 0);
            RichTextBox ausgabe = (RichTextBox)heise.Controls[0];
            Assert.Equal("Heise Online: News", heise.Text);
            // Entries are joined by "\n" and each ends in "\n", so a blank line separates them.
            Assert.Equal(string.Join("\n", Enumerable.Range(0, 10).Select(i =>
                Titel(i, "Erste Meldung") + "\n" + Link(0, i) + "\n")), ausgabe.Text);
            // The first five characters belong to the headline, which is bold, while the link
            // after it is not.
            ausgabe.Select(0, 5);
            Assert.True(ausgabe.SelectionFont.Bold);
            ausgabe.Select(ausgabe.Text.IndexOf("http"), 5);
            Assert.False(ausgabe.SelectionFont.Bold);

            // Süddeutsche: jede Schlagzeile mit ihrem eigenen Link, ebenfalls höchstens zehn.
            Newsfenster sz = new Newsfenster(6, 500, 0);
            Assert.Equal("sueddeutsche.de: News", sz.Text);
            Assert.Equal(string.Join("\n", Enumerable.Range(0, 10).Select(i =>
                "Dach " + i + ": " + Titel(i, "Erste Meldung") + "\n" + Link(5, i) + "\n")), sz.Controls[0].Text);

            // Eine letzte Schlagzeile ohne Link wird nicht gezeigt.
            File.WriteAllText(Path.Combine("temp", "testsueddeutsche.txt"), "<p class=\"b12000000mar5\">Mit Link</p>\n"
                + "<p class=\"r12000000mar5\"><a href=\"/artikel/1/\">mehr</a></p>\n<p class=\"b12000000mar5\">Ohne Link</p>\n");
            // The window builds its text from the raw file written here, and "Ohne Link" has no
            // following link, so only one entry remains.
            Assert.Equal("Mit Link\nwww.sueddeutsche.de/artikel/1/\n", new Newsfenster(6, 500, 0).Controls[0].Text);
        }

        [Fact]
        public void Newsfenster_schliesst_nach_einer_Minute_und_bei_Fokusverlust()
        {
            // 7 matches none of the six sites, so the window opens empty and only its timing is
            // tested.
            Newsfenster minute = new Newsfenster(7, 0, 0);
            minute.Show();
            System.Windows.Forms.Timer zeit = Zeitgeber(minute);
            Assert.True(zeit.Enabled);
            // 60000 ms is one minute.
            Assert.Equal(60000, zeit.Interval);
            Ausloesen(zeit, "OnTick", EventArgs.Empty);
            Assert.True(minute.IsDisposed);

            Newsfenster fokus = new Newsfenster(7, 0, 0);
            fokus.Show();
            // Losing focus closes and disposes the window just like the tick does.
            Ausloesen(fokus, "OnDeactivate", EventArgs.Empty);
            Assert.True(fokus.IsDisposed);
        }

        [Fact]
        public void Klick_auf_Link_oeffnet_ihn_im_Browser()
        {
            // A shell script named IExplore.exe writes its arguments to geoeffnet.txt, and echo
            // adds the trailing newline expected below.
            File.WriteAllText("IExplore.exe", "#!/bin/sh\necho \"$@\" > \"" + ordner + "/geoeffnet.txt\"\n");
            Process.Start("chmod", "+x IExplore.exe").WaitForExit();
            string pfad = Environment.GetEnvironmentVariable("PATH");
            // Putting the test folder first on PATH makes a start of IExplore.exe run the script.
            Environment.SetEnvironmentVariable("PATH", ordner + ":" + pfad);
            try
            {
                Newsfenster news = new Newsfenster(7, 0, 0);
                Ausloesen(news.Controls[0], "OnLinkClicked", new LinkClickedEventArgs("http://www.heise.de/newsticker/data/meldung-1/"));
                // Waits at most 50 × 100 ms, five seconds, for the script to create the file.
                for (int i = 0; i < 50 && !File.Exists("geoeffnet.txt"); i++)
                    Thread.Sleep(100);
                // The file can exist before echo has finished writing, so a short extra wait
                // follows.
                Thread.Sleep(200);
                Assert.Equal("http://www.heise.de/newsticker/data/meldung-1/\n", File.ReadAllText("geoeffnet.txt"));
            }
            finally
            {
                // PATH is restored even when the assertion fails, so later tests use the normal
                // search path.
                Environment.SetEnvironmentVariable("PATH", pfad);
            }
        }

        [Fact]
        public void Newsfenster_oeffnet_rechts_neben_der_Bar_am_linken_Rand_sonst_links()
        {
            // DesktopLocation is measured from the working area, so the offsets from its origin
            // cancel out.
            Rectangle flaeche = Screen.GetWorkingArea(new Point(0, 0));
            Newsfenster rechts = new Newsfenster(7, flaeche.X + 100, flaeche.Y + 50);
            rechts.Show();
            // A bar at x 100 near the left edge opens the window to its right, 186 px further and
            // 20 px lower.
            Assert.Equal(new Point(286, 70), rechts.DesktopLocation);
            Newsfenster links = new Newsfenster(7, flaeche.X + 600, flaeche.Y + 50);
            links.Show();
            // A bar at x 600 opens the window to its left, again 186 px away (600 − 414), and 20
            // px lower.
            Assert.Equal(new Point(414, 70), links.DesktopLocation);
        }

        [Fact]
        public void Seite_ohne_Schlagzeilen_und_unbekannte_Seite_lassen_Newsfenster_leer()
        {
            // A page without headlines saves no list, so the window built next has nothing to
            // show.
            Schlagzeilen("heise", "", 0);
            Assert.False(Laden("heise"));
            Newsfenster leer = new Newsfenster(1, 0, 0);
            Assert.Equal("", leer.Controls[0].Text);

            Newsfenster unbekannt = new Newsfenster(7, 0, 0);
            // An unknown number leaves both the title and the text empty.
            Assert.Equal("", unbekannt.Text);
            Assert.Equal("", unbekannt.Controls[0].Text);
        }

        [Fact]
        public void Auswertung_liest_auch_die_zweite_Zeilenform_der_Seiten()
        {
            // Spiegel: Titel aus schwarzer Schrift und dem Text bis </a>.
            File.WriteAllText(Path.Combine("temp", "testspiegel.txt"),
                "<a href=\"/kultur/artikel-1.html\"><font color=\"black\">Kultur:</font> Neues Museum</a> <a href=\"/kultur/artikel-1.html\">mehr...</a>\n");
            // The href is joined onto the site address, and the black font text is joined with the
            // text after it up to </a>.
            new AuswertenSpiegel();
            Assert.Equal(new[] { "Kultur: Neues Museum", "http://www.spiegel.de/kultur/artikel-1.html" }, File.ReadAllLines(Path.Combine("temp", "spiegel.txt")));

            // Focus: Link im OnClick statt im href.
            File.WriteAllText(Path.Combine("temp", "testfocus.txt"), "<font face=\"Arial, Geneva, Helvetica\" size=\"2\"><b><a href=\"#\" "
                + "OnClick=\"oeffnen('http://news.focus.msn.de/G/meldung-1.htm'); return false\">Gr&ouml;&szlig;er</a></b></font>\n");
            // The entities in the title are turned back into letters when the file is parsed.
            new AuswertenFocus();
            Assert.Equal(new[] { "Größer", "http://news.focus.msn.de/G/meldung-1.htm" }, File.ReadAllLines(Path.Combine("temp", "focus.txt")));

            // Süddeutsche: Schlagzeilen ohne Dachzeile, klein und groß.
            File.WriteAllText(Path.Combine("temp", "testsueddeutsche.txt"),
                "<p class=\"b12000000mar5\">Ohne Dach</p>\n<p class=\"r12000000mar5\"><a href=\"/artikel/1/\">mehr</a></p>\n"
                + "<p class=\"b15000000mar5\">Groß</p>\n<p class=\"r12000000mar5\"><a href=\"/artikel/2/\">mehr</a></p>\n");
            new AuswertenSueddeutsche();
            // Each headline is saved twice, first with the earlier link (empty for the first
            // headline) and then with its own, and the larger b15 class is read as a headline too.
            Assert.Equal(new[] { "Ohne Dach", "", "Ohne Dach", "www.sueddeutsche.de/artikel/1/", "Groß", "www.sueddeutsche.de/artikel/1/",
                "Groß", "www.sueddeutsche.de/artikel/2/" }, File.ReadAllLines(Path.Combine("temp", "sueddeutsche.txt")));
        }

        [Fact]
        public void Eindeutschen_wandelt_jede_bekannte_Entity_zurueck()
        {
            string entities = "&quot;&raquo;&laquo;&shy;&sup2;&Auml;&auml;&Ouml;&ouml;&Uuml;&uuml;&szlig;"
                + "&ndash;&mdash;&lsquo;&rsquo;&ldquo;&rdquo;&eacute;&egrave;";
            // &shy; comes back as a plain hyphen.
            Assert.Equal("\"»«-²ÄäÖöÜüß–—‘’“”éè", new Eindeutschen(entities).rueckgabe);
            // Repeated entities and entities next to ordinary letters are all replaced inside one
            // string.
            Assert.Equal("Gr\"öß\"e: äää", new Eindeutschen("Gr&quot;&ouml;&szlig;&quot;e: &auml;&auml;&auml;").rueckgabe);
        }
    }
}
