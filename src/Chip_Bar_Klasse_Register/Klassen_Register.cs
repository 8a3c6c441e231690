using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using System.Text;
using System.Collections;
using Chip_Bar_Klasse_Eindeutschen;

namespace Chip_Bar_Klasse_Register
{
    //Klasse1: MyGetWebRegister
    //Inhalt: Ladet die Webseite-Register zum textuellen Bearbeiten in testregister.txt ab.
    public class MyGetWebRegister
    {
        /// <summary>
        /// Paths depend on the working directory containing a temp folder.
        /// </summary>
        private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();
        public MyGetWebRegister(string url)//Verbindung mit der Webseite herstellen, um Inhalte der Seite in eine Datei zu schreiben
        {
            // Recreated on every run and read by AuswertenRegister.
            string dateipfad = Arbeitsverzeichnis + @"\temp\testregister.txt";//Dateipfad aufsetzen
            try//Verarbeitung öffnen
            {
                string zeile, filter;//String um Zeile für Zeile zu lesen
                using FileStream fs = new FileStream(dateipfad, System.IO.FileMode.Create, System.IO.FileAccess.Write);//Datei testregister.txt im Modus 'Erstellen' im Arbeitsverzeichnis zum Schreiben wird geöffnet 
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

                    //Konvertierung des Suchmusters in eine Regular Expression
                    filter = "form";

                    //kreieren der Regular Expression mit Hilfe des Filters
                    Regex zeilenfilter = new Regex(filter);

                    //auf Filter untersuchen, ob die Zeile einen oder mehrere Treffer enthaelt
                    Match treffer = zeilenfilter.Match(zeile);

                    //Programmdurchlauf ueberpruefung, ob Treffer vorhanden sind
                    if (treffer.Success)//falls ja, dann...
                    {
                        // A matching line and the next two lines are written together, so the
                        // parser sees a three-line block.
                        sw.WriteLine(zeile);//wird das Ergebnis in die vorher geoeffnete Datei geschrieben
                        // If the page ends within those two lines, ReadLine gives null and
                        // WriteLine writes an empty line.
                        zeile = sr.ReadLine();
                        sw.WriteLine(zeile);//wird das Ergebnis in die vorher geoeffnete Datei geschrieben
                        // The loop's own ReadLine below then skips the line after the block.
                        zeile = sr.ReadLine();
                        sw.WriteLine(zeile);//wird das Ergebnis in die vorher geoeffnete Datei geschrieben
                    }
                    //einen Schritt weiter gehen
                    zeile = sr.ReadLine();
                }
                // Closing flushes the buffer; on an earlier exception the using declarations
                // close it.
                sw.Close();//Beenden des Schreibmodus 
                fs.Close();//File-SIO abbauen
            }
            catch (Exception ex)//Fehlerueberfeuerung
            {
                Console.WriteLine(" Start-Fehler: " + ex.Message);
            }
        }//Ende Konstruktor
    }//Ende Klasse1-MyGetWebRegister

    //Klasse2: AuswertenRegister
    //Inhalt: Strippt in HTML gesetzte Datei auf nur die wichtigsten Infos (Name der News und dazugehöriger Link)
    public class AuswertenRegister//Klasse um die auf die wichtigsten Daten reduzierte Datei für andere Programme und den User zugänglich zu machen
    {
        private bool neu;//varibale, die entscheidet ob neue News vorliegen oder nicht
        private int a;//Zaehler mit dem die gearrayte Datei durchgezaehlt werden kann
        private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();//aktuelles Arbeitsverzeichnis
        /// <summary>
        /// Even indices hold titles and odd indices hold links.
        /// </summary>
        private ArrayList weiter = new ArrayList();//Array-Liste
        public AuswertenRegister()//"gefilterte" Textdatei mit neuem Inhalt vorliegen
        {
            string dateipfad = Arbeitsverzeichnis + @"\temp\testregister.txt";
            string dateipfad2 = Arbeitsverzeichnis + @"\temp\register.txt";
            string zeile;//std. Zeile fuer die auslesung der Datei
            string liste="";
            string zeile2, namen, pfade;

            string filter2 = "\"";//Filter 2 ist ein jedesmal wiederhohlt vorkommendes Suchmuster

            try//Oeffnung von filestrems und streamReader/Writer 
            {
                using FileStream fs = new FileStream(dateipfad, FileMode.Open, FileAccess.Read);//Filestream um testregister.txt rauszulesen
                using FileStream fs2 = new FileStream(dateipfad2, FileMode.OpenOrCreate, FileAccess.ReadWrite);//FilestreamOeffnung der Datei register mit Streamreader
                using StreamReader sr = new StreamReader(fs);//einlesen der HTML-Datei in den Stream
                using StreamReader sr2 = new StreamReader(fs2);//einlesen der HTML-Datei in den Stream
                zeile = sr.ReadLine();//1. Reihe wird eingelesen
                // The first line of the previous register.txt is the newest title from the last
                // run.
                zeile2 = sr2.ReadLine();
                sr2.Close();
                // The file is overwritten only after the parse succeeded.
                fs2.Close();
                MemoryStream fs3 = new MemoryStream();//neue Liste für "register.txt" wird erst im Speicher aufgebaut
                using StreamWriter sw = new StreamWriter(fs3);//StreamWriter wird mit den generierten Inhalten zeilenweise in die Datei "register.txt" schreiben

                // All kept lines are joined without separators.
                while (zeile != null)//Schleifendurchlauf ins EOF
                {
                    liste += zeile;
                    zeile = sr.ReadLine();
                }
                // Drops everything before "indexheadlink"; if missing, -1 throws and the parse
                // ends.
                liste = liste.Remove(0, liste.IndexOf("indexheadlink"));

                Regex hreffilter = new Regex("href=");
                // Counts hrefs in the rest of the text; each counted href is expected to be
                // followed by a title.
                MatchCollection hreftreffer = hreffilter.Matches(liste);

                // This loop variable hides the field a, so zaehler is not changed.
                for (int a = 0; a < hreftreffer.Count ; a++)
                {
                    //Zusamenfuegung <a href=" und " >
                    liste = liste.Remove(0, (liste.IndexOf("href=" + filter2) + 6));//was vor href= steht wird Rausgefiltert + Laenge von href="
                    pfade = "http://www.theregister.co.uk"
                           + liste.Substring(0, liste.IndexOf(filter2));
                    // The + 10 skips the closing quote and the nine characters after it.
                    liste = liste.Remove(0, (liste.IndexOf(filter2) + 10));
                    // A missing "</strong>" gives -1 and Substring throws; register.txt keeps the
                    // previous list.
                    namen = liste.Substring(0, liste.IndexOf("</strong>"));

                    Eindeutschen gutschen = new Eindeutschen(namen);
                    namen = gutschen.rueckgabe;

                    weiter.Add(namen);
                    weiter.Add(pfade);
                    sw.WriteLine(namen);
                    sw.WriteLine(pfade);
                }

                //Feststellung ob Inhalt neu ist (nicht eindeutig, macht aber das Programm in der Anwendung stabil) 
                if (zeile2 != (Convert.ToString(weiter[0])))//Falls neuste gelesene Datei ungleich neuste Datei in der bis her abgespeicherten datei ist ist dann gibt es neue News
                {
                    neu = true;
                }
                else
                {
                    neu = false;
                }
                sw.Close();//Schließen des StreamWriter's
                fs3.Close();//Liste im Speicher für register.txt schließen
                File.WriteAllBytes(dateipfad2, fs3.ToArray());//erst jetzt wird "register.txt" überschrieben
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
    }//Ende Auswerten-Register
}
