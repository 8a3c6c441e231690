using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using System.Text;

namespace Chip_Bar_Klasse_Sueddeutsche//Dateiziel sueddeutsche.txt
{
    //Verbindung mit der Webseite herstellen, um Inhalte der Seite in eine Datei zu schreiben
    public class MyGetWebSueddeutsche
    {
        /// <summary>
        /// Paths depend on the working directory containing a temp folder.
        /// </summary>
        private string Arbeitsverzeichnis = Directory.GetCurrentDirectory();
        public MyGetWebSueddeutsche(string url)
        {
            // Recreated on every run.
            string dateipfad = Arbeitsverzeichnis + @"\temp\testsueddeutsche.txt";//Dateipfad aufsetzen
            try
            {
                string zeile;//String um Zeile für Zeile zu lesen
                using FileStream fs = new FileStream(dateipfad, System.IO.FileMode.Create, System.IO.FileAccess.Write);//Datei testsueddeutsche.txt im Modus 'Erstellen' im Arbeitsverzeichnis zum Schreiben wird geöffnet 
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
                    Regex zeilenfilter1 = new Regex("b11003399mar5");
                    // Four class markers select the headline paragraphs.
                    Regex zeilenfilter2 = new Regex("b15000000mar5");
                    Regex zeilenfilter3 = new Regex("r12000000mar5");
                    Regex zeilenfilter4 = new Regex("b12000000mar5");
                    //auf Filter untersuchen, ob die Zeile einen oder mehrere Treffer enthaelt
                    Match treffer1 = zeilenfilter1.Match(zeile);
                    Match treffer2 = zeilenfilter2.Match(zeile);
                    Match treffer3 = zeilenfilter3.Match(zeile);
                    Match treffer4 = zeilenfilter4.Match(zeile);
                    //Programmdurchlauf ueberpruefung, ob Treffer vorhanden sind
                    if (   ((treffer1.Success)&&(zeile.Length>(zeile.IndexOf("mar5")+6)))
                        || ((treffer2.Success) && (zeile.Length > (zeile.IndexOf("mar5") + 6)))
                        || ((treffer3.Success) && (zeile.Length > (zeile.IndexOf("mar5") + 6)))
                        || ((treffer4.Success) && (zeile.Length > (zeile.IndexOf("mar5") + 6))) )//falls ja, dann...
                    {
                        // Leading spaces are removed before writing.
                        zeile = zeile.TrimStart();
                        sw.WriteLine(zeile);//wird das Ergebnis in die vorher geoeffnete Datei geschrieben
                    }
                    // A first-marker line that ends right after the class attribute holds its text
                    // on the next line.
                    if (    (treffer1.Success)
                        && (zeile.Length<=(zeile.IndexOf("mar5")+6)))
                    {
                        // A null next line at the end of the page makes TrimStart throw, ending
                        // the download in the catch.
                        zeile = sr.ReadLine();
                        zeile = zeile.TrimStart();
                        // The class attribute is put back so the joined line looks like the
                        // single-line form.
                        zeile = "<p class=\"b11003399mar5\">" + zeile;
                        sw.WriteLine(zeile);
                    }
                    //einen Schritt weiter gehen
                    zeile = sr.ReadLine();
                }
                // Closing flushes the buffer; on an earlier exception the using declarations
                // close it.
                sw.Close();//Beenden des Schreibmodus 
                fs.Close();//offene Datei schließen und beendet das Einlesen in den Stream von der HTML-Datei
            }
            catch (Exception ex)
            {
                Console.WriteLine(" Start-Fehler: " + ex.Message);
            }
        }
    }
}
