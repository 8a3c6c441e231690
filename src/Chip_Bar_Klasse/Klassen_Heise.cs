using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using System.Text;
using System.Collections;
using Chip_Bar_Klasse_Eindeutschen;

namespace Chip_Bar_Klasse
{
    //Klasse1: MyGetWebHeise
    //Inhalt: Ladet die Webseite www.heise.de zum textuellen Bearbeiten in testheise.txt ab.
	public class MyGetWebHeise
	{
        /// <summary>
        /// Every path below is built from the working directory at construction time, so the temp
        /// folder must exist under whatever directory the process was started in.
        /// </summary>
        private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();
		public MyGetWebHeise(string url)//Verbindung mit der Webseite herstellen, um Inhalte der Seite in eine Datei zu schreiben
		{
            // This file is recreated on every run and is the input that AuswertenHeise later
            // opens.
            string dateipfad = Arbeitsverzeichnis + @"\temp\testheise.txt";//Dateipfad aufsetzen
            // Any failure, including a network error or a missing temp folder, is only written to
            // the console and leaves the file partly written or empty.
            try
            {
                string zeile;//String um Zeile für Zeile zu lesen
                using FileStream fs = new FileStream(dateipfad, System.IO.FileMode.Create, System.IO.FileAccess.Write);//Datei testheise.txt im Modus 'Erstellen' im Arbeitsverzeichnis zum Schreiben wird geöffnet 
                using StreamWriter sw = new StreamWriter(fs);//neuen StreamWriter "sw" kreiert, der das Schreiben in die Datei erledigt

                // The response is always decoded as UTF-8, whatever charset the server declares.
                Encoding euro = Encoding.GetEncoding("utf-8");//ermöglicht Aufrufung der Methode EncodingInfo.GetEncoding

                WebRequest request = WebRequest.Create(url);
                using WebResponse response = request.GetResponse();
                using StreamReader sr = new StreamReader(response.GetResponseStream(), euro);//Datei auslesen mittels StreamReader
                // Only lines containing the ticker path are kept, so each kept line is expected to
                // hold exactly one headline anchor for the parser.
                zeile = sr.ReadLine();//erste Line wird gelesen

                //Datei wird so lange ausgelesen, bis ans Ende der Datei gelangt
                while (zeile != null)
                {
                    //Filterung der richtigen Zeilen für den Inhalt
                   
                    //Konvertierung des Suchmusters in eine Regular Expression
                    String pattern = Regex.Escape("/newsticker/data/");
                    
                    //kreieren der Regular Expression mit Hilfe des Filters
                    Regex zeilenfilter = new Regex(pattern);
                    
                    //auf Filter untersuchen, ob die Zeile einen oder mehrere Treffer enthaelt
                    Match treffer = zeilenfilter.Match(zeile);
                    
                    //Programmdurchlauf ueberpruefung, ob Treffer vorhanden sind
                    if (treffer.Success)//falls ja, dann...
                        sw.WriteLine(zeile);//wird das Ergebnis in die vorher geoeffnete Datei geschrieben
                    //einen Schritt weiter gehen
                    zeile = sr.ReadLine();
                }
                // Closing the writer flushes buffered lines; on an earlier exception the using
                // declarations close the writer, the file and the response.
                sw.Close();//Beenden des Schreibmodus 
                fs.Close();//Schließen der offenen Datei (testheise.txt)
            }
            catch (Exception ex)//Fehlerueberfeuerung
            {
                Console.WriteLine(" Start-Fehler: " + ex.Message);
            }
        }
	}

    //Klasse2: AuswertenHeise
    //Inhalt: Strippt in HTML gesetzte Datei auf nur die wichtigsten Infos (Name der News und dazugehöriger Link)
	public class AuswertenHeise
	{
        /// <summary>
        /// Stays false when parsing fails, because the catch block never sets it.
        /// </summary>
        private bool neu;//varibale, die entscheidet ob neue News vorliegen oder nicht
        private int a;//Zaehler mit dem die gearrayte Datei durchgezaehlt werden kann
        private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();
        /// <summary>
        /// Holds alternating entries: even indices are titles, odd indices are full links.
        /// </summary>
        private ArrayList weiter = new ArrayList();//Array-Liste
        public AuswertenHeise()//"gefilterte" Textdatei mit neuem Inhalt vorliegen
        {

            // Reads the filtered page from the download step, so the download class must run
            // first.
            string dateipfad = Arbeitsverzeichnis + "\\temp\\testheise.txt";
            string dateipfad2 = Arbeitsverzeichnis + "\\temp\\heise.txt";

            string zeile;//std. Zeile fuer die auslesung der Datei
            string zeile2, namen, pfade, filter2 = "\"";//Filter 2 ist ein jedesmal wiederhohlt vorbkommendes Suchmuster
            try//Fehlerueberfeuerung
            {
                using FileStream fs = new FileStream(dateipfad, System.IO.FileMode.Open, System.IO.FileAccess.Read);//Oeffnung der Datei auslesen_testheise mit Streamreader
                // The previous result file is opened only to read its first line, which is the
                // newest title from the last run.
                using FileStream fs2 = new FileStream(dateipfad2, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);//Oeffnung der Datei heise mit Streamreader
                using StreamReader sr = new StreamReader(fs);//einlesen der HTML-Datei in den Stream
                using StreamReader sr2 = new StreamReader(fs2);//einlesen der HTML-Datei in den Stream
                zeile = sr.ReadLine();//1. Reihe wird eingelesen
                zeile2 = sr2.ReadLine();
                // The old file is closed after its first line; it is overwritten only after the
                // parse succeeded, so a failed parse keeps the previous list.
                sr2.Close();
                fs2.Close();
                MemoryStream fs3 = new MemoryStream();//neue Liste für "heise.txt" wird erst im Speicher aufgebaut
                using StreamWriter sw = new StreamWriter(fs3);//StreamWriter wird mit den generierten Inhalte zeilenweise in die Datei "heise.txt" schreiben

                while (zeile != null)//Schleifendurchlauf bis ins EOF
                {
                    //Zusamenfuegung <a href=" und " >
                    zeile = zeile.Remove(0, (zeile.IndexOf("HREF=" + filter2) + 6));//was vor HREF= steht wird Rausgefiltert + Laenge von href="
                    pfade = "http://www.heise.de"//hinzufuegung des Links Anfang
                           + zeile.Substring(0, zeile.IndexOf("/" + filter2) + 1);//Entfernung alles nach dem Link

                    // Skips the three characters slash, quote and ">" so the text starts at the
                    // link text.
                    zeile = zeile.Remove(0, (zeile.IndexOf("/" + filter2 + ">") + 3));//entfernung des restes der Zeile, so dass "Namentlich" nur noch uebrig bleibt
                    namen = zeile.Substring(0, zeile.IndexOf("</A>"));//entfernung von </A>, die fuer den Namen irroelvant sind
                    // The title passes through Eindeutschen before it is stored or written.
                    Eindeutschen gutschen = new Eindeutschen(namen);
                    namen = gutschen.rueckgabe;
                    weiter.Add(namen);
                    weiter.Add(pfade);
                    sw.WriteLine(namen);
                    sw.WriteLine(pfade);
                    zeile = sr.ReadLine();//gehe einen Schritt weiter bis ins EOF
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

                sw.Close();//Schreibmodus ende

                sr.Close();
                fs.Close();//Filestream zum detaillierten Aufbau der Datei aus der datei in den strem ende
                fs3.Close();//Liste im Speicher für heise.txt schließen
                File.WriteAllBytes(dateipfad2, fs3.ToArray());//erst jetzt wird "heise.txt" überschrieben
            
            }
            catch (Exception ex)
            {
                Console.WriteLine("Auswerten-Fehler:" + ex.Message);
            }
        }
        /*Property*/
        public bool neuenews//Property der Variable neu für andere Klassen abrufbar
        {
            get
            {
                return neu;
            }
        }
        /// <summary>
        /// Index used by abdafuer; callers set it before reading and must keep it below groesse.
        /// </summary>
        public int zaehler//Zaehler einer anderen Klasse wird mit diesem verbolten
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
        /// <summary>
        /// Returns the entry at the current index plus a newline; an index outside 0 to groesse - 1
        /// throws.
        /// </summary>
        public string abdafuer//Rückgabe des int a + newLine
        {
            get//für Festplatte oder zu Variablenaufbau oder Webseite
            {
                return Convert.ToString(weiter[a] + "\n");//gibt den Inhalt a + eine newline zurück
            }
        }
        /// <summary>
        /// Twice the number of headlines, since each headline adds a title and a link.
        /// </summary>
        public int groesse//Groesse der Arrayliste
        {
            get
            {
                return weiter.Count;
            }
        }
    }
}
