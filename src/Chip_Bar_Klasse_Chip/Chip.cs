using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using System.Text;
using System.Collections;
using Chip_Bar_Klasse_Eindeutschen;

namespace Chip_Bar_Klasse_Chip//Dateiziel chip.txt
{
    //Klasse1: MyGetWebChip
    //Inhalt: Ladet die Webseite-Chip zum textuellen Bearbeiten in testchip.txt ab.
    public class MyGetWebChip
	{
        /// <summary>
        /// Paths are relative to the working directory, which must contain a temp folder.
        /// </summary>
        private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();
        public MyGetWebChip(string url)//Verbindung mit der Webseite herstellen, um Inhalte der Seite in eine Datei zu schreiben
		{
            // Recreated on every run; AuswertenChip reads it afterwards.
            string dateipfad = Arbeitsverzeichnis + @"\temp\testchip.txt";//Dateipfad aufsetzen
            try//Verarbeitung öffnen
            {
                string zeile;//String um Zeile für Zeile zu lesen
                using FileStream fs = new FileStream(dateipfad, System.IO.FileMode.Create, System.IO.FileAccess.Write);//Datei testchip.txt im Modus 'Erstellen' im Arbeitsverzeichnis zum Schreiben wird geöffnet 
                using StreamWriter sw = new StreamWriter(fs);//neuen StreamWriter "sw" kreiert, der das Schreiben in die Datei erledigt

                // The response is always decoded as UTF-8.
                Encoding euro = Encoding.GetEncoding("utf-8");//ermöglicht Aufrufung der Methode EncodingInfo.GetEncoding

                WebRequest request = WebRequest.Create(url);//Erstellung einer WebRequest mit der uebergeben URL
                using WebResponse response = request.GetResponse();//Erstellung einer WebRequest Response
                using StreamReader sr = new StreamReader(response.GetResponseStream(), euro);//Datei auslesen mittels StreamReader

                // Only lines containing "Aktuelle News" are kept; the parser later joins them into
                // one string.
                zeile = sr.ReadLine();//erste Line wird gelesen

                //Datei wird so lange ausgelesen, bis ans Ende der Datei gelangt
                while (zeile != null)
                {
                    //Filterung der richtigen Zeilen für den Inhalt
                   
                    //Konvertierung des Suchmusters in eine Regular Expression
                    String pattern = "Aktuelle News";
                    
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
                // Closing flushes the buffered lines; an exception before this point closes them
                // through the using declarations.
                sw.Close();//Beenden des Schreibmodus 
                fs.Close();//filestream schließen 
            
            }
            catch (Exception ex)//Fehlerueberfeuerung
            {
                Console.WriteLine(" Start-Fehler: " + ex.Message);
            }
        }
    }

    //Klasse2: AuswertenChip
    //Inhalt: Strippt in HTML gesetzte Datei auf nur die wichtigsten Infos (Name der News und dazugehöriger Link)
    public class AuswertenChip//Klasse um die auf die wichtigsten Daten reduzierte Datei für andere Programme und den User zugänglich zu machen
	{
        private bool neu;//varibale, die entscheidet ob neue News vorliegen oder nicht
        private int a;//Zaehler mit dem die gearrayte Datei durchgezaehlt werden kann
        private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();//aktuelles Arbeitsverzeichnis
        /// <summary>
        /// Even indices hold titles and odd indices hold full links.
        /// </summary>
        private ArrayList chipweiter = new ArrayList();//Array-Liste
        public AuswertenChip()//"gefilterte" Textdatei mit neuem Inhalt vorliegen
        {
            string dateipfad = Arbeitsverzeichnis + "\\temp\\testchip.txt";
            string dateipfad2 = Arbeitsverzeichnis + "\\temp\\chip.txt";

            string zeile;//std. Zeile fuer die auslesung der Datei

            string liste = "";
            string titel = "";
            string pfade = "";
            // Escaped so the slashes and underscores match literally.
            string link = Regex.Escape("/news/c_news_");//Zeile in der immer der gleiche Link für News steht 
            // The link ends at the first "html", and the + 4 below keeps those four letters.
            string pfad = "html";
            string anfang = "</b>";
            string patterns = "pfeil_blau";

            string zeile2;//std. Zeile fuer die auslesung der Datei


            try//Oeffnung von filestrems und streamReader/Writer 
            {
                using FileStream fs = new FileStream(dateipfad, System.IO.FileMode.Open, System.IO.FileAccess.Read);//Filestream um testchip.txt in den herauszulesen
                using FileStream fs2 = new FileStream(dateipfad2, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);//Oeffnung der Datei chip mit Streamreader
                using StreamReader sr = new StreamReader(fs);//einlesen der HTML-Datei in den Stream
                using StreamReader sr2 = new StreamReader(fs2);//einlesen der HTML-Datei in den Stream
                zeile = sr.ReadLine();//erste Line wird gelesen
                zeile2 = sr2.ReadLine();//erste Line wird gelesen
                // The old chip.txt is read for its first line only; it is overwritten only after
                // the parse succeeded.
                sr2.Close();
                fs2.Close();
                MemoryStream fs3 = new MemoryStream();//neue Liste für "chip.txt" wird erst im Speicher aufgebaut
                using StreamWriter sw = new StreamWriter(fs3);//StreamWriter wird mit den generierten Inhalte zeilenweise in die Datei "chip.txt" schreiben

                // All kept lines are joined without separators, so markers spanning two lines
                // become adjacent.
                while (zeile != null)//Schleifendurchlauf bis ins EOF
                {
                    liste += zeile;
                    zeile = sr.ReadLine();
                }
                sr.Close();
                fs.Close();

                    // Cuts everything from the first "doppelpfeil" onward; if it is missing
                    // IndexOf gives -1 and Substring throws.
                    liste = liste.Substring(0, liste.IndexOf("doppelpfeil"));
    
                    // Exactly ten headlines are expected; fewer matches make IndexOf return -1 and
                    // the parse ends in the catch and chip.txt keeps the previous list.
                    for (int a = 0; a < 10 ; a++)
                    {
                        liste = liste.Remove(0, liste.IndexOf(link));
                        pfade = "http://www.chip.de" + liste.Substring(0, liste.IndexOf(pfad) + 4);

                        liste = liste.Remove(0, liste.IndexOf("<b>") + 3);
                        titel = liste.Substring(0, liste.IndexOf(anfang));
                        // Moves to the next "pfeil_blau" marker so the next pass finds the
                        // following link.
                        liste = liste.Remove(0, liste.IndexOf(patterns));

                        Eindeutschen gutschen = new Eindeutschen(titel);
                        titel = gutschen.rueckgabe;

                        chipweiter.Add(titel);
                        chipweiter.Add(pfade);
                        sw.WriteLine(titel);
                        sw.WriteLine(pfade);
                     
                    }

                //Feststellung ob Inhalt neu ist 
                if (zeile2 != (Convert.ToString(chipweiter[0])))//Falls neuste gelesene Datei ungleich neuste Datei in der bis her abgespeicherten datei ist ist dann gibt es neue News
                {
                    neu = true;
                }
                else
                {
                    neu = false;
                }

                sw.Close();//Schreibmodus ende
                fs3.Close();//Liste im Speicher für chip.txt schließen
                File.WriteAllBytes(dateipfad2, fs3.ToArray());//erst jetzt wird "chip.txt" überschrieben
            
            }
            catch (Exception ex)
            {
                Console.WriteLine("Auswerten-Fehler:" + ex.Message);
            }
        }
        /*Property*/
        public bool neuenews//Propertiy der Variable neu für andere Klassen abrufbar
        {
            get
            {
                return neu;
            }
        }
        /// <summary>
        /// Must be set below groesse before abdafuer is read.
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
                return Convert.ToString(chipweiter[a] + "\n");//gibt den Inhalt a + eine newline zurück
            }
        }
        public int groesse//Groesse der Arrayliste
        {
            get
            {
                // Twice the headline count, normally 20.
                return chipweiter.Count;
            }
        }
    }
}
