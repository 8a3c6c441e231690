using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using System.Text;
using System.Collections;
using Chip_Bar_Klasse_Eindeutschen;

namespace Chip_Bar_Klasse_Focus
{
    //Klasse1: MyGetWebFocus
    //Inhalt: Ladet die Webseite www.derfocus.de zum textuellen Bearbeiten in testfocus.txt ab.
	public class MyGetWebFocus
	{
        /// <summary>
        /// Paths depend on the working directory containing a temp folder.
        /// </summary>
        private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();
        public MyGetWebFocus(string url)//Verbindunge der Datei testfocus.txt und der URL zur Filterung der wichtigen Inhalte aus der testfocus.txt
		{
            // Recreated on every run and read by AuswertenFocus.
            string dateipfad = Arbeitsverzeichnis + @"\temp\testfocus.txt";//Dateipfad aufsetzen
            try
            {
                string zeile;//String um Zeile für Zeile zu lesen
                using FileStream fs = new FileStream(dateipfad, System.IO.FileMode.Create, System.IO.FileAccess.Write);//Datei testfocus.txt im Modus 'Erstellen' im Arbeitsverzeichnis zum Schreiben wird geöffnet 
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
                    String pattern = Regex.Escape("face=\"Arial, Geneva, Helvetica\" size=\"2\"><b>");
                    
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
                // Closing flushes the buffer; on an earlier exception the using declarations
                // close it.
                sw.Close();//Beenden des Schreibmodus 
                fs.Close();//Streamreader und filestrems schließen
            }
            catch (Exception ex)
            {
                Console.WriteLine(" Start-Fehler: " + ex.Message);
            }
        }
	}

    //Klasse2: AuswertenFocus
    //Inhalt: Strippt in HTML gesetzte Datei auf nur die wichtigsten Infos (Name der News und dazugehöriger Link)
	public class AuswertenFocus
	{
        private bool neu;//varibale, die entscheidet ob neue News vorliegen oder nicht
        private int a;//Zaehler mit dem die gearrayte Datei durchgezaehlt werden kann
        private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();//Arbeitsverzeichnis 
        /// <summary>
        /// Even indices hold titles and odd indices hold links.
        /// </summary>
        private ArrayList weiter = new ArrayList();//Array-Liste
        public AuswertenFocus()//Oeffnung von "focus.txt" und Schreibung in eben nur wichtigsten zur Programmfunktion benoetigten Daten
        {
            string dateipfad = Arbeitsverzeichnis + "\\temp\\testfocus.txt";
            string dateipfad2 = Arbeitsverzeichnis + "\\temp\\focus.txt";

            string zeile;//std. Zeile fuer die auslesung der Datei
            string zeile2, namen, pfade, filter2 = "\"";//Filter 2 ist ein jedesmal wiederhohlt vorbkommendes Suchmuster
            try//Fehlerabgang bei Programmabarbeitung
            {
                using FileStream fs = new FileStream(dateipfad, System.IO.FileMode.Open, System.IO.FileAccess.Read);//Oeffnung der Datei testfocus.txt in den Read-Modus des Filestreams
                using FileStream fs2 = new FileStream(dateipfad2, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);//Oeffnung der Datei focus.txt in den ReadWrite-Modus des FileStreams
                using StreamReader sr = new StreamReader(fs);//einlesen der HTML-Datei in den Stream
                using StreamReader sr2 = new StreamReader(fs2);//einlesen der HTML-Datei in den Stream
                zeile = sr.ReadLine();//1. Reihe wird eingelesen
                // The first line of the previous focus.txt is the newest title from the last run.
                zeile2 = sr2.ReadLine();
                sr2.Close();
                // The file is overwritten only after the parse succeeded.
                fs2.Close();
                MemoryStream fs3 = new MemoryStream();//neue Liste für "focus.txt" wird erst im Speicher aufgebaut
                using StreamWriter sw = new StreamWriter(fs3);//StreamWriter wird mit den generierten Inhalte zeilenweise in die Datei "focus.txt" schreiben

                while (zeile != null)//Schleifendurchlauf ins EOF
                {
                    //Zusamenfuegung <a href=" und " >
                    zeile = zeile.Remove(0, (zeile.IndexOf("href=" + filter2) + 6));//was vor href= steht wird Rausgefiltert + Laenge von href="

                    // Lines with an OnClick handler carry an absolute URL instead of a relative
                    // one.
                    Regex onclickfilter = new Regex("OnClick");
                    Match onclicktreffer = onclickfilter.Match(zeile);

                    if (onclicktreffer.Success)
                    {
                        // Drops everything up to and including ".de" so only the path stays.
                        zeile = zeile.Remove(0, (zeile.IndexOf(".de") + 3));
                        // A double quote is inserted before the single quote so the path ends at a
                        // double quote like the plain form.
                        zeile = zeile.Insert(zeile.IndexOf("'"), "\"");
                    }

                    pfade = "http://news.focus.msn.de"//hinzufuegung des Links Anfang
                           + zeile.Substring(0, zeile.IndexOf(filter2));//Entfernung alles nach dem Link
                    if (onclicktreffer.Success)
                    {
                        // Jumps to "false" so the next quote found is the one before the link
                        // text.
                        zeile = zeile.Remove(0, zeile.IndexOf("false"));
                    }
                    
                    // The + 2 skips the quote and the closing bracket.
                    zeile = zeile.Remove(0, (zeile.IndexOf(filter2) + 2));//entfernung des restes der Zeile, so dass "Namentlich" nur noch uebrig bleibt
                    // A missing "</a>" gives -1 and Substring throws, ending the parse.
                    namen = zeile.Substring(0, zeile.IndexOf("</a>"));//entfernung von </a>, die fuer den Namen irroelvant sind

                    Eindeutschen gutschen = new Eindeutschen(namen);
                    namen = gutschen.rueckgabe;
                    
                    weiter.Add(namen);
                    weiter.Add(pfade);
                    sw.WriteLine(namen);
                    sw.WriteLine(pfade);
                    zeile = sr.ReadLine();//gehe einen Schritt weiter bis ins EOF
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

                sw.Close();//Schreibmodus ende
                fs3.Close();//Liste im Speicher für focus.txt schließen
                File.WriteAllBytes(dateipfad2, fs3.ToArray());//erst jetzt wird "focus.txt" überschrieben

                sr.Close();
                fs.Close();//Filestream zum detaillierten Aufbau der Datei aus der datei in den strem ende
            }
            catch (Exception ex)//Fehlerabgang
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
