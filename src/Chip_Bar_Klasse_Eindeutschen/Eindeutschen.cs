/*
 * Replaces a fixed set of HTML character entities in a headline string with the characters they
 * stand for, and does all of this inside the constructor. For each entity, the constructor first
 * counts its occurrences in the unchanged input. It then runs one loop per entity, and each pass
 * of that loop swaps out the leftmost remaining occurrence. The result is stored in a private
 * field and read back through the rueckgabe property, so a caller constructs an instance with the
 * raw text and then reads that property. Text containing none of these entities passes through
 * unchanged, and an empty string comes back empty.
 */
using System;
using System.Text.RegularExpressions;

namespace Chip_Bar_Klasse_Eindeutschen
{
    /// <summary>
    /// Holds no state besides the converted string, so each text to convert needs its own instance.
    /// </summary>
    public class Eindeutschen
    {
        // StringVariable für neue News
        private string neue_news;

        // Konstruktor. Übergabetyp ist String.
        public Eindeutschen(string alte_news)
        {
            // Reguläre Ausdrücke definieren.
            Regex rqu = new Regex("&quot;");
            // None of these patterns contains a regex metacharacter, so each one matches its
            // entity text literally. Matches then counts its non-overlapping occurrences. A null
            // input makes Matches throw ArgumentNullException, so null fails here instead of
            // producing a result.
            Regex rra = new Regex("&raquo;");
            Regex rla = new Regex("&laquo;");
            Regex rsh = new Regex("&shy;");
            Regex rsu = new Regex("&sup2;");
            Regex rau = new Regex("&Auml;");
            Regex rae = new Regex("&auml;");
            Regex roe = new Regex("&Ouml;");
            Regex roo = new Regex("&ouml;");
            Regex ruu = new Regex("&Uuml;");
            Regex ruv = new Regex("&uuml;");
            Regex rsz = new Regex("&szlig;");
            Regex rnd = new Regex("&ndash;");
            Regex rmd = new Regex("&mdash;");
            Regex rla1 = new Regex("&lsquo;");
            Regex rrs1 = new Regex("&rsquo;");
            Regex rld1 = new Regex("&ldquo;");
            Regex rrd1 = new Regex("&rdquo;");
            Regex ree = new Regex("&eacute;");
            Regex rem = new Regex("&egrave;");

            // Mit den Regullären Ausdrücken die Zusammentreffen suchen.
            MatchCollection qu = rqu.Matches(alte_news);
            // All counts are taken before any replacement, so each loop below runs once for each
            // occurrence its entity had in the input. No replacement character forms part of an
            // entity name, so earlier loops do not change the counts of later ones. Example:
            // "&auml;&auml;" gives ae.Count 2, and two passes turn it into "ää".
            MatchCollection ra = rra.Matches(alte_news);
            MatchCollection la = rla.Matches(alte_news);
            MatchCollection sh = rsh.Matches(alte_news);
            MatchCollection su = rsu.Matches(alte_news);
            MatchCollection au = rau.Matches(alte_news);
            MatchCollection ae = rae.Matches(alte_news);
            MatchCollection oe = roe.Matches(alte_news);
            MatchCollection oo = roo.Matches(alte_news);
            MatchCollection uu = ruu.Matches(alte_news);
            MatchCollection uv = ruv.Matches(alte_news);
            MatchCollection sz = rsz.Matches(alte_news);
            MatchCollection nd = rnd.Matches(alte_news);
            MatchCollection md = rmd.Matches(alte_news);
            MatchCollection la1 = rla1.Matches(alte_news);
            MatchCollection rs1 = rrs1.Matches(alte_news);
            MatchCollection ld1 = rld1.Matches(alte_news);
            MatchCollection rd1 = rrd1.Matches(alte_news);
            MatchCollection ee = ree.Matches(alte_news);
            MatchCollection em = rem.Matches(alte_news);

            // Die passenden Abschnitt eindeutschen.

            for (int i = 0; i < qu.Count; i++)
            {
                // Inserting before the entity shifts it right by one character, so the second
                // IndexOf finds the same occurrence again. Example: "a&quot;b" becomes
                // "a\"&quot;b", then removing 6 characters gives "a\"b".
                alte_news = alte_news.Insert(alte_news.IndexOf("&quot;"), "\"");
                alte_news = alte_news.Remove(alte_news.IndexOf("&quot;"), 6);
            }

            // The second argument to Remove must equal the length of the searched entity, seven
            // for "&raquo;". A different length would leave stray characters behind or cut off
            // text that follows the entity.
            for (int i = 0; i < ra.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&raquo;"), "»");
                alte_news = alte_news.Remove(alte_news.IndexOf("&raquo;"), 7);
            }

            for (int i = 0; i < la.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&laquo;"), "«");
                alte_news = alte_news.Remove(alte_news.IndexOf("&laquo;"), 7);
            }

            // The soft-hyphen entity becomes a plain "-", so it always shows up as a visible
            // hyphen in the output.
            for (int i = 0; i < sh.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&shy;"), "-");
                alte_news = alte_news.Remove(alte_news.IndexOf("&shy;"), 5);
            }

            for (int i = 0; i < su.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&sup2;"), "²");
                alte_news = alte_news.Remove(alte_news.IndexOf("&sup2;"), 6);
            }

            for (int i = 0; i < au.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&Auml;"), "Ä");
                alte_news = alte_news.Remove(alte_news.IndexOf("&Auml;"), 6);
            }

            for (int i = 0; i < ae.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&auml;"), "ä");
                alte_news = alte_news.Remove(alte_news.IndexOf("&auml;"), 6);
            }

            // Each pass builds two new strings and scans from the start with IndexOf, so the work
            // grows with the number of occurrences times the text length.
            for (int i = 0; i < oe.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&Ouml;"), "Ö");
                alte_news = alte_news.Remove(alte_news.IndexOf("&Ouml;"), 6);
            }

            for (int i = 0; i < oo.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&ouml;"), "ö");
                alte_news = alte_news.Remove(alte_news.IndexOf("&ouml;"), 6);
            }

            for (int i = 0; i < uu.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&Uuml;"), "Ü");
                alte_news = alte_news.Remove(alte_news.IndexOf("&Uuml;"), 6);
            }

            for (int i = 0; i < uv.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&uuml;"), "ü");
                alte_news = alte_news.Remove(alte_news.IndexOf("&uuml;"), 6);
            }

            for (int i = 0; i < sz.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&szlig;"), "ß");
                alte_news = alte_news.Remove(alte_news.IndexOf("&szlig;"), 7);
            }

            for (int i = 0; i < nd.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&ndash;"), "–");
                alte_news = alte_news.Remove(alte_news.IndexOf("&ndash;"), 7);
            }

            for (int i = 0; i < md.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&mdash;"), "—");
                alte_news = alte_news.Remove(alte_news.IndexOf("&mdash;"), 7);
            }

            for (int i = 0; i < la1.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&lsquo;"), "‘");
                alte_news = alte_news.Remove(alte_news.IndexOf("&lsquo;"), 7);
            }

            for (int i = 0; i < rs1.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&rsquo;"), "’");
                alte_news = alte_news.Remove(alte_news.IndexOf("&rsquo;"), 7);
            }

            for (int i = 0; i < ld1.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&ldquo;"), "“");
                alte_news = alte_news.Remove(alte_news.IndexOf("&ldquo;"), 7);
            }

            for (int i = 0; i < rd1.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&rdquo;"), "”");
                alte_news = alte_news.Remove(alte_news.IndexOf("&rdquo;"), 7);
            }

            // This entity is eight characters long. For example, "caf&eacute;" becomes
            // "café&eacute;" after the Insert, and removing eight characters at the next IndexOf
            // gives "café".
            for (int i = 0; i < ee.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&eacute;"), "é");
                alte_news = alte_news.Remove(alte_news.IndexOf("&eacute;"), 8);
            }

            // This is the last replacement; whatever remains in alte_news after this loop is what
            // rueckgabe returns.
            for (int i = 0; i < em.Count; i++)
            {
                alte_news = alte_news.Insert(alte_news.IndexOf("&egrave;"), "è");
                alte_news = alte_news.Remove(alte_news.IndexOf("&egrave;"), 8);
            }

            // Die Zeile mit den eingedeutschten Wortabschitten wird an dei Variable neue_news übergeben.
            neue_news = alte_news;
        }

        // Property "rueckgabe" gibt neue News als string Zurück.
        public string rueckgabe
        {
            // Returns the string computed in the constructor. Nothing else writes neue_news, so
            // the value stays the same for the life of the instance.
            get
            {
                return neue_news;
            }
        }
    }  
}
