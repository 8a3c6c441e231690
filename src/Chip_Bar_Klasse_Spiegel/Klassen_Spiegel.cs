using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using System.Text;
using System.Collections;
using Chip_Bar_Klasse_Eindeutschen;

namespace Chip_Bar_Klasse_Spiegel
{
    //Klasse1: MyGetWebSpiegel
    //Inhalt: Ladet die Webseite www.derspiegel.de zum textuellen Bearbeiten in testspiegel.txt ab.
    public class MyGetWebSpiegel//Verbindung mit der Webseite herstellen, um Inhalte der Seite in eine Datei zu schreiben
    {
        /// <summary>
        /// Paths depend on the working directory containing a temp folder.
        /// </summary>
        private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();
		public MyGetWebSpiegel(string url)//Konstruktor für die Klasse mit URL-Parameter
		{
            // Recreated on every run and read by AuswertenSpiegel.
            string dateipfad = Arbeitsverzeichnis + @"\temp\testspiegel.txt";//Dateipfad aufsetzen
            try
            {
                string zeile;//String um Zeile für Zeile zu lesen
                using FileStream fs = new FileStream(dateipfad, System.IO.FileMode.Create, System.IO.FileAccess.Write);//Datei testspiegel.txt im Modus 'Erstellen' im Arbeitsverzeichnis zum Schreiben wird geöffnet 
                using StreamWriter sw = new StreamWriter(fs);//neuen StreamWriter "sw" kreiert, der das Schreiben in die Datei erledigt

                // The page is always decoded as UTF-8.
                Encoding euro = Encoding.GetEncoding("utf-8");//ermöglicht Aufrufung der Methode EncodingInfo.GetEncoding

                WebRequest request = WebRequest.Create(url);
                using WebResponse response = request.GetResponse();
                using StreamReader sr = new StreamReader(response.GetResponseStream(), euro);//Datei auslesen mittels StreamReader
                zeile = sr.ReadLine();//erste Line wird gelesen

                //Datei wird so lange ausgelesen, bis ans Ende der Datei gelangt
                while (zeile != null)
                {
                        //Filterung der richtigen Zeilen für den Inhalt
                   
                        //kreieren der Regular Expression mit Hilfe des Filters
                        Regex zeilenfilter = new Regex(Regex.Escape("mehr..."));
                    
                        //auf Filter untersuchen, ob die Zeile einen oder mehrere Treffer enthaelt
                        Match treffer = zeilenfilter.Match(zeile);
                    
                        //Programmdurchlauf ueberpruefung, ob Treffer vorhanden sind
                        if (treffer.Success)//falls ja, dann...
                            sw.WriteLine(zeile);//wird das Ergebnis in die vorher geoeffnete Datei geschrieben
                    //einen Schritt weiter gehen
                    zeile = sr.ReadLine();
                }
                // Closing flushes the buffer; on an earlier exception the using declarations
                // close it.
                sw.Close();//Beenden des Schreibmodus 
                fs.Close();//Schließen filestrem und streamReader/writer 
            }
            catch (Exception ex)//Fehlerausgabe
            {
                Console.WriteLine(" Start-Fehler: " + ex.Message);
            }
        }
	}

    //Klasse2: AuswertenSpiegel
    //Inhalt: Strippt in HTML gesetzte Datei auf nur die wichtigsten Infos (Name der News und dazugehöriger Link)
	public class AuswertenSpiegel
	{
        private bool neu;//varibale, die entscheidet ob neue News vorliegen oder nicht
        private int a;//Zaehler mit dem die gearrayte Datei durchgezaehlt werden kann
        private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();//aktuelles Arbeitsverzeichnis
        /// <summary>
        /// Even indices hold titles and odd indices hold links.
        /// </summary>
        private ArrayList weiter = new ArrayList();//Array-Liste
        public AuswertenSpiegel()//"gefilterte" Textdatei mit neuem Inhalt vorliegen
        {
            string dateipfad = Arbeitsverzeichnis + "\\temp\\testspiegel.txt";
            string dateipfad2 = Arbeitsverzeichnis + "\\temp\\spiegel.txt";

            string zeile;//std. Zeile fuer die auslesung der Datei

            string zeile2, namen, pfade;
            // Lines containing this marker carry the title after it.
            string link = Regex.Escape("CD3326");//Zeile in der immer der gleiche Link für News steht 
            try
            {
                using FileStream fs = new FileStream(dateipfad, System.IO.FileMode.Open, System.IO.FileAccess.Read);//filestream ist gleich FileReader und ist für das einlesen des kompletten HTML-Codes
                using FileStream fs2 = new FileStream(dateipfad2, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);//Filestream ist Datei File(datei) am Dateipfad Dateipfad, im Modus OpenOrCreate; und dem Schreibrecht mit  ReadWrite
                using StreamReader sr = new StreamReader(fs);//einlesen der HTML-Datei in den Stream
                using StreamReader sr2 = new StreamReader(fs2);//einlesen der HTML-Datei in den Stream
                zeile = sr.ReadLine();//1. Reihe wird eingelesen
                // The first line of the previous spiegel.txt is the newest title from the last
                // run.
                zeile2 = sr2.ReadLine();
                sr2.Close();
                // The file is overwritten only after the parse succeeded.
                fs2.Close();
                MemoryStream fs3 = new MemoryStream();//neue Liste für "spiegel.txt" wird erst im Speicher aufgebaut
                using StreamWriter sw = new StreamWriter(fs3);//StreamWriter wird mit den generierten Inhalte zeilenweise in die Datei "spiegel.txt" schreiben

                while (zeile != null)//Schleifendurchlauf bis EOF
                {
                    //Filtern der Dateien nach Inhalt
                    //Konvertierung des Suchmusters in eine Regular Expression
                    Regex linkfilter = new Regex(link);
                    
                    //Uebereinstimmung mit dem Filter
                    Match linktreffer = linkfilter.Match(zeile);
                    
                    // Second line format: title split around a black font tag, handled in the else
                    // branch.
                    Regex schwarzfilter = new Regex("font color=\"black\"");
                    Match schwarztreffer = schwarzfilter.Match(zeile);

                    //auf Filter untersuchen, ob die Zeile einen oder mehrere Treffer enthaelt
                    if (linktreffer.Success)//um weitere Zeilen ueberpruefung, ob Treffer vorhanden sind
                    {
                        // The + 6 skips "href=" and the opening quote.
                        zeile = zeile.Remove(0, (zeile.IndexOf("href=")) + 6);//entfernung alles vor href=
                        pfade = "http://www.spiegel.de"//hinzufuegung des Links Anfang
                               + zeile.Substring(0, zeile.IndexOf("html") + 4);//Entfernung alles nach dem Link

                        // The + 11 skips the six-character marker plus the five characters after
                        // it.
                        zeile = zeile.Remove(0, (zeile.IndexOf(link) + 11));//entfernung des restes der Zeile, so dass "Namentlich" nur noch uebrig bleibt
                        // A missing "</b" gives -1 and Substring throws, ending the whole parse.
                        namen = zeile.Substring(0, zeile.IndexOf("</b"));//entfernung von </b>, die fuer den Namen irroelvant sind

                        Eindeutschen gutschen = new Eindeutschen(namen);
                        namen = gutschen.rueckgabe;

                        weiter.Add(namen);
                        weiter.Add(pfade);

                        sw.WriteLine(namen);
                        sw.WriteLine(pfade);

                        zeile = sr.ReadLine();//bewgegung einen Zeileschritt weiter
                    }
                    else if (schwarztreffer.Success)
                    {
                        zeile = zeile.Remove(0, (zeile.IndexOf("href=")) + 6);//entfernung alles vor href=
                        pfade = "http://www.spiegel.de"//hinzufuegung des Links Anfang
                               + zeile.Substring(0, zeile.IndexOf("html") + 4);//Entfernung alles nach dem Link

                        // The + 7 skips "black" plus the quote and the closing bracket.
                        zeile = zeile.Remove(0, (zeile.IndexOf("black") + 7));//entfernung des restes der Zeile, so dass "Namentlich" nur noch uebrig bleibt
                        namen = zeile.Substring(0, zeile.IndexOf("</font>"));//entfernung von </font>, die fuer den Namen irroelvant sind
                        zeile = zeile.Remove(0, (zeile.IndexOf("</font>") + 7));//entfernung des restes der Zeile, so dass "Namentlich" nur noch uebrig bleibt
                        // The title is the font text followed by the text up to the closing
                        // anchor.
                        namen += zeile.Substring(0, zeile.IndexOf("</a>"));

                        Eindeutschen gutschen = new Eindeutschen(namen);
                        namen = gutschen.rueckgabe;
                       
                        weiter.Add(namen);
                        weiter.Add(pfade);

                        sw.WriteLine(namen);
                        sw.WriteLine(pfade);

                        zeile = sr.ReadLine();//bewgegung einen Zeileschritt weiter
                    }
                    else
                    zeile = sr.ReadLine();//bewgegung einen Zeileschritt weiter
                }

                //Feststellung ob Inhalt neu ist 
                if (zeile2 != (Convert.ToString(weiter[0])))//Falls neuste gelesene Datei ungleich neuste Datei in der bis her abgespeicherten datei ist ist dann gibt es neue News
                {
                    neu = true;
                }
                else
                {
                    neu = false;
                }
                sw.Close();//Schließen des StreamWriter's
                fs3.Close();//Liste im Speicher für spiegel.txt schließen
                File.WriteAllBytes(dateipfad2, fs3.ToArray());//erst jetzt wird "spiegel.txt" überschrieben
             //Schließen der Einlese/-gaberdateien
                sr.Close();
                fs.Close();//Filestream zum detaillierten Aufbau der Datei aus der datei in den strem ende
            }
            catch (Exception ex)//Fehlerbehebung
            {
                Console.WriteLine("Auswerten-Fehler:" + ex.Message);
            }
        }
        /*Property*/
        public bool neuenews//Properiy der Variable neu für andere Klassen abrufbar
        {
            get
            {
                return neu;
            }
        }
        /// <summary>
        /// Index for abdafuer; keep it below groesse.
        /// </summary>
        public int zaehler//a wird mit diesem Property verbolten
        {
            get
            {
                return a;
            }
            set
            {
                a = value;
            }
        }
        public string abdafuer//Rückgabe des int a + newLine
        {
            get//für Festplatte oder zu Variablenaufbau oder Webseite
            {
                // Throws when the index is outside the list.
                return Convert.ToString(weiter[a] + "\n");//gibt den Inhalt a + eine newline zurück
            }
        }
        public int groesse//Groesse der Limitlist
        {
            get
            {
                return weiter.Count;
            }
        }
    }
}
