using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Chip_Bar_Klasse_Eindeutschen;

namespace Chip_Bar_Klasse_Sueddeutsche
{
    /// <summary>
    /// Parses the downloaded Sueddeutsche page line by line into headline/link pairs, rewrites the
    /// saved list and sets neuenews when the first headline differs from the first line of the
    /// previous list. All work happens in the constructor; any exception is only written to the
    /// console and leaves the list empty or partly filled.
    /// </summary>
    public class AuswertenSueddeutsche
    {
        /// <summary>
        /// Stays false if the constructor fails, so a broken download never raises the alarm logo.
        /// </summary>
        private bool neu = false;
        private int a = 0;
        /// <summary>
        /// Holds headline and link alternately: even indexes are headlines, odd indexes are links,
        /// matching the line order written to the saved file.
        /// </summary>
        private ArrayList weiter = new ArrayList(); // Füllt beim konstruieren mit den neuen Überschriften

        /// <summary>
        /// Resolved once per instance from the current directory, so the temp files move if the
        /// process starts elsewhere.
        /// </summary>
        private String Arbeitsverzeichnis = System.IO.Directory.GetCurrentDirectory(); 

        public AuswertenSueddeutsche()
        {
            // Pfad der temporären Datei für die aktuellen Nachrichten
            String pfad_letzte = Arbeitsverzeichnis + "\\temp\\testsueddeutsche.txt";

            // Pfad der Datei für die alten Nachrichten
            String pfad_alte = Arbeitsverzeichnis + "\\temp\\sueddeutsche.txt";

            // String für die letzte überschriftzeile
            String tneu = "";

            // String für den letzten Link
            String url = "";

            // Als String mit den Neuigkeitenlinks
            String nachrichtenlinks = "";
            try
            {
                // Filestream erzeugen 
                using FileStream fstemp = new FileStream(pfad_letzte, FileMode.OpenOrCreate, FileAccess.Read);
                // OpenOrCreate lets the first run start with an empty saved list; ReadLine then
                // returns null and the comparison below reports new news.
                using FileStream fsalt = new FileStream(pfad_alte, FileMode.OpenOrCreate, FileAccess.ReadWrite);

                // Streamreader erzeugen
                using StreamReader srtemp = new StreamReader(fstemp);
                using StreamReader srpalt = new StreamReader(fsalt);

                // ...und die erste Zeile der aktuellen Datei auslesen
                tneu = srtemp.ReadLine();

                // ..und die erste Zeile der alten Datei auslesen
                String palt = srpalt.ReadLine();

                // Dateien wieder schließen
                srpalt.Close();
                fsalt.Close();

                // Neue Liste erst im Speicher aufbauen, die Datei wird erst am Ende überschrieben ...
                MemoryStream fsalt2 = new MemoryStream();
                using StreamWriter swalt = new StreamWriter(fsalt2);

                // Reguläre Ausdrücke definieren.
                Regex rb11003399mar5 = new Regex("b11003399mar5");
                Regex rb15000000mar5 = new Regex("b15000000mar5");
                Regex rr12000000mar5 = new Regex("r12000000mar5");
                Regex rb12000000mar5 = new Regex("b12000000mar5");

                // Datei zeilenweise durchgehen, bis Ende
                while (tneu != null)
                {
                    // Mit den RegulärenAusdrücken passenden Zeilen suchen 
                    Match matcb11003399mar5 = rb11003399mar5.Match(tneu);
                    Match matcb15000000mar5 = rb15000000mar5.Match(tneu);
                    Match matcr12000000mar5 = rr12000000mar5.Match(tneu);
                    Match matcb12000000mar5 = rb12000000mar5.Match(tneu);

                    // Order matters: a line containing several markers is handled only by the
                    // first branch that matches.
                    if (matcb11003399mar5.Success)
                    {
                        // Zeilen den Änfang bis einschließlich "mar5" löschen
                        tneu = tneu.Remove(0, tneu.IndexOf("mar5") + 6);

                        // ...und alles nach </p> löschen.
                        nachrichtenlinks = tneu.Substring(0, tneu.IndexOf("</p>"));

                        // Zeile auslesen
                        tneu = srtemp.ReadLine();

                        // Wieder den Anfang löschen
                        tneu = tneu.Remove(0, tneu.IndexOf("mar5") + 6);

                        // ...und alles nach </p> löschen.
                        tneu = tneu.Substring(0, tneu.IndexOf("</p>"));

                        // Die beiden Zeilen zusammenfügen
                        nachrichtenlinks = nachrichtenlinks + ": " + tneu;
                    }
                    else if (matcb12000000mar5.Success || matcb15000000mar5.Success)
                    {
                        // Zeilen den Änfang bis einschließlich "mar5" löschen
                        tneu = tneu.Remove(0, tneu.IndexOf("mar5") + 6);

                        // ...und alles nach </p> löschen.
                        nachrichtenlinks = tneu.Substring(0, tneu.IndexOf("</p>"));
                    }
                    else if (matcr12000000mar5.Success)
                    {
                        // Zeilen den Änfang bis einschließlich "href=" löschen
                        tneu = tneu.Remove(0, tneu.IndexOf("href=") + 6);

                        // ...und alles nach \" löschen.
                        url = tneu.Substring(0, tneu.IndexOf("\""));

                        // und dem Link www.sueddeutsche.de hinzufügen.
                        url = "www.sueddeutsche.de" + url;
                    }

                    // Eindeutschen-Klasse ansteuern - Die Headlines müssen eingedeutscht sein.
                    Eindeutschen em = new Eindeutschen(nachrichtenlinks);

                    // Produkt aus der Eindeutschenklasse dazunehmen.
                    nachrichtenlinks = em.rueckgabe;

                    // In die Liste der aktuellen Meldungen aufnehmen. 
                    weiter.Add(nachrichtenlinks);
                    weiter.Add(url);

                    // In die neue Datei schreiben.
                    swalt.WriteLine(nachrichtenlinks);
                    swalt.WriteLine(url);
                    // Nächste Zeile auslesen
                    tneu = srtemp.ReadLine();
                }
                // Überprüft und Vergleicht den Anfang der alten Datei mit der aktuellen. Wenn die Anfang der beiden Zeilen gleich sind
                // wird neu auf "false" gesetzt, sonst auf "true"
                if (palt != Convert.ToString(weiter[0]))
                {
                    neu = true;
                }
                else
                {
                    neu = false;
                }

                // Alle Filestrems schließen.
                swalt.Close();
                fsalt2.Close();
                File.WriteAllBytes(pfad_alte, fsalt2.ToArray());
                srtemp.Close();
                fstemp.Close();
            }
            catch (Exception fe)
            {
                // Failures are reported only on the console, which a Windows Forms app normally
                // does not show.
                Console.WriteLine("SZAuswerten-Fehler:" + fe.Message);
            }
        }

        // Gibt "true" zurück wenn es neue Meldungen gibt.
        public bool neuenews
        {
            get
            {
                return neu;
            }
        }

        // soll Zeile bestimmen
        public int zaehler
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

        // Gibt aktuelle Wert als Text weiter (bestimmt duch die Property zaehler)
        public String abdafuer
        {
            get
            {
                // Throws ArgumentOutOfRangeException when zaehler is negative or not below
                // groesse.
                return Convert.ToString(weiter[a] + "\n");
            }
        }

        // Gibt anzahl der getsplitteren Nachrichten
        public int groesse
        {
            get
            {
                // Twice the number of processed lines, since each contributes a headline and a
                // link entry.
                return weiter.Count;
            }
        }
    }

}
