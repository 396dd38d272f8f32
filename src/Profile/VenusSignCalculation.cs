/*
 * Looks up which sign a given date and time falls under by scanning a fixed, date-ordered table of
 * sign start times, and turns a sign name into a small integer. FindVenusSign walks VenusList from
 * its first entry. It treats each entry's StartDate as the inclusive start of a range and the next
 * entry's StartDate as its exclusive end, then returns the matching entry's Sternzeichen as text,
 * or a German message when no range holds the date. SignToInt works apart from the table: it maps
 * twelve exact German names to 0 through 11 and any other string to 13. The only shared state is
 * the public static VenusList, which the lookup reads on every call.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;

namespace Raltetor.Profile
{
    /// <summary>
    /// Both methods can be called without creating an instance, and no call order is needed. The
    /// static field initializer builds VenusList before the class is first used.
    /// </summary>
    public static class VenusSignCalculation
    {
        /// <summary>
        /// Returns the sign whose range holds benutzerDatum; a date exactly on a StartDate belongs
        /// to the entry that starts there. Each call searches linearly from the start of the list,
        /// so a late date is compared against almost every entry. Example: 1975-02-01 12:00 is not
        /// below 1975-01-30 01:05, so the first range fails. It then lies between 1975-01-30 01:05
        /// and 1975-02-23 04:54, so the Fische entry is returned. DateTime comparison looks only at
        /// the clock reading and ignores Kind, so a UTC and a local value with the same reading
        /// give the same result.
        /// </summary>
        public static string FindVenusSign(DateTime benutzerDatum)
        {
            // Position of the entry whose range is being tested. It moves in step with the foreach
            // element, so VenusList[indexList] and venusZeichen are the same entry until the index
            // stops at Count - 2.
            int indexList = 0;
            // The loop needs at least two entries. With a single entry the first test reads
            // VenusList[1] and throws ArgumentOutOfRangeException. An empty list skips the loop
            // entirely and returns the fallback text. Changing VenusList while this loop runs
            // makes the List enumerator throw InvalidOperationException.
            foreach (var venusZeichen in VenusList)
            {
                // Trifft der angegebene Zeitpunkt auf einen vorhandenen Datumsbereich aus der Liste zu
                if (benutzerDatum >= VenusList[indexList].StartDate && benutzerDatum < VenusList[indexList + 1].StartDate)
                {
                    // Returning the foreach element instead of VenusList[indexList] yields the
                    // same entry here, because a match can only occur while both point at the same
                    // position. The result is whatever ToString() gives for that entry's sign
                    // value.
                    return venusZeichen.Sternzeichen.ToString(); // Rückgabe von Venus wenn der Eintrag gefunden wird 
                }
                else
                {
                    // Holds the index at Count - 2 so that indexList + 1 never goes past the last
                    // entry; without this guard the final iteration would read VenusList[Count]
                    // and throw. As a result, the last iteration repeats the already failed test
                    // for the second-to-last range, so the last entry acts only as an upper bound.
                    // Any date at or after 2006-03-05 03:39 falls through to the fallback text, as
                    // does any date before 1975-01-06 01:39.
                    if (indexList < VenusList.Count - 2)
                    {
                        // Keeps indexList equal to the position of the element the foreach will
                        // visit next.
                        indexList++;
                    }
                }
            }
            // Reached when no range holds the date or the list is empty. This is plain German
            // text, not a sign name, and SignToInt turns it into 13 like any other unknown string.
            // A caller can only tell a miss from a hit by comparing against this exact text or by
            // checking for a value outside the sign names.
            return "Kein gültiges Venuszeichen gefunden.";
        }
        /// <summary>
        /// Maps an exact sign name to a number from 0 (Steinbock) to 11 (Schuetze); any other input
        /// yields 13, so 12 is never returned. Matching is ordinal and case-sensitive with no
        /// trimming, so steinbock, Löwe, or Steinbock with a trailing space all give 13. The names
        /// write oe and ue in place of umlauts. A null argument matches no case label and also
        /// gives 13. VenusList is not consulted.
        /// </summary>
        public static int SignToInt(string Zeichen)
        {
            // The numbering follows the forward order in which signs follow each other in
            // VenusList. Schuetze (11) is followed by Steinbock (0), and Steinbock by Wassermann
            // (1), so a forward step in the table is +1 modulo 12. Entries that step back, like
            // Waage and then Jungfrau in autumn 1975, give 9 followed by 8.
            switch (Zeichen)
            {
                // Steinbock starts the numbering at 0, even though the table itself opens with a
                // Wassermann entry from 1975-01-06.
                case "Steinbock":
                    return 0;
                case "Wassermann":
                    return 1;
                case "Fische":
                    return 2;
                // Widder follows Fische in each forward step of the table, e.g. Fische from
                // 1975-01-30 and then Widder from 1975-02-23, so its value is one more than
                // Fische's.
                case "Widder":
                    return 3;
                case "Stier":
                    return 4;
                case "Zwilling":
                    return 5;
                // Krebs and Zwilling alternate in some stretches of VenusList. Krebs starts
                // 1980-05-12, Zwilling 1980-06-05 and Krebs again 1980-08-06, so numbers taken
                // along the table run 6, 5, 6 there.
                case "Krebs":
                    return 6;
                // The label is spelled Loewe with oe, so the spelling with an umlaut falls to the
                // default branch.
                case "Loewe":
                    return 7;
                case "Jungfrau":
                    return 8;
                case "Waage":
                    return 9;
                // In the table, Skorpion is sometimes followed by a long stretch before Schuetze,
                // e.g. Skorpion from 1978-09-07 until Schuetze from 1979-01-07. A single lookup
                // result can therefore cover about four months.
                case "Skorpion":
                    return 10;
                // Schuetze has the highest value, 11. The next sign in the table's forward order,
                // Steinbock, wraps back to 0.
                case "Schuetze":
                    return 11;
                // Every other input lands here, including the fallback text from FindVenusSign, an
                // empty string and null.
                default:
                    return 13;
            }
        }
        /// <summary>
        /// Date-ordered table of sign changes: each entry pairs a sign with the moment it begins,
        /// and it holds until the next entry's moment. Entries must stay in strictly ascending time
        /// order, because FindVenusSign takes each range's end from the following entry. An entry
        /// out of order would create a reversed range that no date can match, and would report
        /// nearby dates under the wrong sign. The DateTime values have Kind Unspecified. A sign may
        /// recur after one entry in between, e.g. Jungfrau, Waage, Jungfrau in 1975. As a public,
        /// non-readonly static field, the table can be replaced or edited by other code, which
        /// changes every later lookup.
        /// </summary>
        public static List<VenusZeichen> VenusList = new List<VenusZeichen>
{
    new VenusZeichen(Sign.Wassermann, new DateTime(1975,1,6,1,39,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1975,1,30,1,05,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1975,2,23,4,54,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1975,3,19,16,42,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1975,4,13,17,25,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1975,5,9,15,11,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1975,6,6,5,54,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1975,7,9,6,6,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1975,9,2,10,34,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1975,10,3,12,1,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1975,11,9,8,52,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1975,12,6,12,1,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1976,1,1,7,14,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1976,1,26,1,9,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1976,2,19,11,50,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1976,3,14,19,59,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1976,4,8,3,56,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1976,5,2,0,49,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1976,5,26,22,42,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1976,6,20,8,56,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1976,7,14,18,36,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1976,8,8,3,35,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1976,9,1,0,44,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1976,9,25,23,17,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1976,10,20,0,22,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1976,11,14,5,42,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1976,12,9,7,53,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1977,1,4,8,0,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1977,2,2,12,54,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1977,6,6,1,10,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1977,7,6,10,9,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1977,8,2,14,9,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1977,8,28,10,9,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1977,9,22,10,5,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1977,10,16,20,37,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1977,11,9,22,51,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1977,12,3,20,48,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1977,12,27,17,8,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1978,1,20,13,29,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1978,2,13,11,7,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1978,3,9,11,28,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1978,4,2,16,4,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1978,4,27,2,53,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1978,5,21,21,3,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1978,6,16,1,19,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1978,7,11,21,14,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1978,8,7,22,7,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1978,9,7,12,7,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1979,1,7,1,38,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1979,2,5,4,16,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1979,3,3,0,17,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1979,3,28,22,18,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1979,4,22,23,2,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1979,5,17,19,29,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1979,6,11,13,13,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1979,7,6,4,2,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1979,7,30,15,7,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1979,8,23,22,16,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1979,9,17,2,21,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1979,10,11,4,48,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1979,11,4,6,50,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1979,11,28,9,20,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1979,12,22,13,35,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1980,1,15,22,37,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1980,2,9,18,39,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1980,3,6,13,54,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1980,4,3,14,46,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1980,5,12,15,53,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1980,6,5,12,44,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1980,8,6,9,22,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1980,9,7,0,57,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1980,10,4,18,7,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1980,10,30,5,38,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1980,11,23,20,35,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1980,12,18,1,21,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1981,1,11,1,48,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1981,2,4,1,7,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1981,2,28,1,1,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1981,3,24,2,43,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1981,4,17,7,8,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1981,5,11,14,45,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1981,6,5,1,29,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1981,6,29,15,20,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1981,7,24,9,4,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1981,8,18,8,44,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1981,9,12,17,51,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1981,10,8,19,4,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1981,11,5,7,39,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1981,12,8,15,52,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1982,1,22,21,56,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1982,3,2,6,25,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1982,4,6,7,20,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1982,5,4,7,27,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1982,5,30,16,2,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1982,6,25,7,13,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1982,7,20,11,21,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1982,8,14,6,9,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1982,9,7,16,38,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1982,10,1,20,32,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1982,10,25,20,19,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1982,11,18,18,7,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1982,12,12,15,20,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1983,1,5,0,58,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1983,1,29,0,30,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1983,2,22,16,35,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1983,3,19,4,51,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1983,4,13,6,26,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1983,5,9,5,55,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1983,6,6,1,4,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1983,7,10,12,25,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1983,8,27,6,43,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1983,10,5,14,35,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1983,11,9,5,52,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1983,12,6,11,15,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1983,12,31,21,0,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1984,1,25,13,51,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1984,2,18,23,53,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1984,3,14,7,35,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1984,4,7,15,13,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1984,5,1,23,53,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1984,5,26,9,40,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1984,6,19,19,48,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1984,7,14,5,30,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1984,8,7,14,40,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1984,9,1,12,7,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1984,9,25,11,5,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1984,10,20,12,45,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1984,11,13,18,54,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1984,12,8,22,26,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1985,1,4,1,23,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1985,2,2,3,29,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1985,6,6,3,53,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1985,7,6,3,1,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1985,8,2,4,10,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1985,8,27,22,39,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1985,9,21,21,53,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1985,10,16,8,4,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1985,11,9,10,8,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1985,12,3,8,0,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1985,12,27,4,17,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1986,1,20,0,36,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1986,2,12,22,11,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1986,3,8,22,32,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1986,4,2,3,19,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1986,4,26,14,10,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1986,5,21,8,46,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1986,6,15,13,52,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1986,7,11,11,23,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1986,8,7,15,46,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1986,9,7,5,15,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1987,1,7,5,20,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1987,2,4,22,3,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1987,3,3,2,55,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1987,3,28,11,20,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1987,4,22,11,7,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1987,5,17,6,56,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1987,6,11,0,15,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1987,7,5,14,50,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1987,7,30,1,49,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1987,8,23,9,0,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1987,9,16,13,12,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1987,10,10,15,49,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1987,11,3,18,4,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1987,11,27,20,51,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1987,12,22,1,29,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1988,1,15,11,4,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1988,2,9,8,4,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1988,3,6,5,21,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1988,4,3,12,7,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1988,5,17,11,26,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1988,5,27,2,36,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1988,8,6,18,24,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1988,9,7,6,37,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1988,10,4,8,15,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1988,10,29,18,20,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1988,11,23,8,34,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1988,12,17,12,56,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1989,1,10,13,8,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1989,2,3,12,15,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1989,2,27,11,59,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1989,3,23,13,32,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1989,4,16,17,52,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1989,5,11,1,28,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1989,6,4,12,17,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1989,6,29,2,21,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1989,7,23,20,31,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1989,8,17,20,58,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1989,9,12,7,22,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1989,10,8,11,0,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1989,11,5,5,13,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1989,12,10,12,6,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1990,1,16,10,23,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1990,3,3,12,52,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1990,4,6,4,13,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1990,5,3,10,52,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1990,5,30,5,13,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1990,6,24,19,14,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1990,7,19,22,41,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1990,8,13,17,5,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1990,9,7,3,21,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1990,10,1,7,13,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1990,10,25,7,3,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1990,11,18,4,58,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1990,12,12,2,18,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1991,1,5,0,3,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1991,1,28,23,44,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1991,2,22,4,2,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1991,3,18,16,45,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1991,4,12,19,10,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1991,5,8,20,28,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1991,6,5,20,16,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1991,7,11,0,6,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1991,8,21,10,6,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1991,10,6,16,15,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1991,11,9,1,37,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1991,12,6,2,21,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1991,12,31,10,19,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1992,1,25,2,14,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1992,2,18,11,40,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1992,3,13,18,57,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1992,4,7,2,16,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1992,5,1,10,41,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1992,5,25,20,18,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1992,6,19,6,22,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1992,7,13,16,7,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1992,8,7,1,26,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1992,8,31,11,9,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1992,9,24,22,31,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1992,10,19,12,47,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1992,11,13,7,48,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1992,12,8,12,49,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1993,1,3,18,54,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1993,2,2,7,37,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1993,6,6,5,3,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1993,7,5,19,21,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1993,8,1,17,38,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1993,8,27,10,48,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1993,9,21,9,22,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1993,10,15,19,13,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1993,11,8,21,7,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1993,12,2,18,54,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1993,12,26,15,9,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1994,1,19,11,28,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1994,2,12,9,4,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1994,3,8,9,28,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1994,4,1,14,20,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1994,4,26,1,24,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1994,5,20,20,26,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1994,6,15,2,23,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1994,7,11,1,33,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1994,8,7,9,36,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1994,9,7,12,12,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1995,1,7,7,7,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1995,2,4,15,12,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1995,3,2,17,10,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1995,3,28,0,10,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1995,4,21,23,7,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1995,5,16,18,22,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1995,6,10,11,18,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1995,7,5,1,39,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1995,7,29,12,32,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1995,8,22,19,43,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1995,9,16,0,1,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1995,10,10,2,48,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1995,11,3,5,18,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1995,11,27,8,23,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1995,12,21,13,23,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1996,1,14,23,30,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1996,2,8,21,30,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1996,3,5,21,1,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1996,4,3,10,26,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1996,8,7,1,15,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1996,9,7,0,7,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1996,10,3,22,22,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1996,10,29,19,2,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1996,11,22,20,34,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1996,12,17,0,34,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1997,1,10,0,32,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1997,2,2,23,28,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1997,2,26,23,1,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1997,3,23,0,26,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1997,4,16,4,42,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1997,5,10,0,20,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1997,6,3,23,18,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1997,6,28,13,38,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1997,7,23,8,16,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1997,8,17,9,31,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1997,9,11,21,17,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1997,10,8,3,25,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1997,11,5,3,50,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1997,12,11,23,39,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1998,1,9,16,3,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1998,3,4,11,14,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1998,4,6,0,38,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1998,5,3,14,16,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1998,5,29,18,32,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1998,6,24,7,27,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1998,7,19,10,17,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1998,8,13,4,19,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1998,9,6,14,24,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1998,9,30,18,13,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1998,10,24,18,6,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1998,11,17,16,6,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(1998,12,11,13,33,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(1999,1,4,11,25,0)),
    new VenusZeichen(Sign.Fische, new DateTime(1999,1,28,11,17,0)),
    new VenusZeichen(Sign.Widder, new DateTime(1999,2,21,15,49,0)),
    new VenusZeichen(Sign.Stier, new DateTime(1999,3,18,4,59,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(1999,4,12,8,17,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(1999,5,8,11,29,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1999,6,5,16,25,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1999,7,12,10,18,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(1999,8,15,9,12,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(1999,10,7,11,51,0)),
    new VenusZeichen(Sign.Waage, new DateTime(1999,11,8,21,19,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(1999,12,5,17,41,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(1999,12,30,23,54,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(2000,1,24,14,52,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(2000,2,17,23,43,0)),
    new VenusZeichen(Sign.Fische, new DateTime(2000,3,13,6,36,0)),
    new VenusZeichen(Sign.Widder, new DateTime(2000,4,6,13,7,0)),
    new VenusZeichen(Sign.Stier, new DateTime(2000,4,30,21,49,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(2000,5,25,7,15,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(2000,6,18,17,15,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(2000,7,13,3,2,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(2000,8,6,12,32,0)),
    new VenusZeichen(Sign.Waage, new DateTime(2000,8,30,22,35,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(2000,9,24,10,26,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(2000,10,19,1,18,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(2000,11,12,21,14,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(2000,12,8,3,48,0)),
    new VenusZeichen(Sign.Fische, new DateTime(2001,1,3,13,14,0)),
    new VenusZeichen(Sign.Widder, new DateTime(2001,2,2,14,14,0)),
    new VenusZeichen(Sign.Stier, new DateTime(2001,6,6,5,25,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(2001,7,5,11,44,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(2001,8,1,7,18,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(2001,8,26,23,12,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(2001,9,20,21,9,0)),
    new VenusZeichen(Sign.Waage, new DateTime(2001,10,15,6,42,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(2001,11,8,8,28,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(2001,12,2,6,11,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(2001,12,26,2,25,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(2002,1,18,22,42,0)),
    new VenusZeichen(Sign.Fische, new DateTime(2002,2,11,20,18,0)),
    new VenusZeichen(Sign.Widder, new DateTime(2002,3,7,20,42,0)),
    new VenusZeichen(Sign.Stier, new DateTime(2002,4,1,1,39,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(2002,4,25,12,57,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(2002,5,20,8,27,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(2002,6,14,15,16,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(2002,7,10,16,9,0)),
    new VenusZeichen(Sign.Waage, new DateTime(2002,8,7,4,9,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(2002,9,7,22,4,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(2003,1,7,8,7,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(2003,2,4,8,27,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(2003,3,2,7,40,0)),
    new VenusZeichen(Sign.Fische, new DateTime(2003,3,27,13,14,0)),
    new VenusZeichen(Sign.Widder, new DateTime(2003,4,21,11,18,0)),
    new VenusZeichen(Sign.Stier, new DateTime(2003,5,16,5,58,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(2003,6,9,22,32,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(2003,7,4,12,38,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(2003,7,28,23,25,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(2003,8,22,6,35,0)),
    new VenusZeichen(Sign.Waage, new DateTime(2003,9,15,10,58,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(2003,10,9,13,56,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(2003,11,2,16,42,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(2003,11,26,20,7,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(2003,12,21,1,32,0)),
    new VenusZeichen(Sign.Fische, new DateTime(2004,1,14,12,16,0)),
    new VenusZeichen(Sign.Widder, new DateTime(2004,2,8,11,20,0)),
    new VenusZeichen(Sign.Stier, new DateTime(2004,3,5,13,12,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(2004,4,3,9,57,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(2004,8,7,6,2,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(2004,9,6,17,16,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(2004,10,3,12,20,0)),
    new VenusZeichen(Sign.Waage, new DateTime(2004,10,28,19,39,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(2004,11,22,8,31,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(2004,12,16,12,10,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(2005,1,9,11,56,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(2005,2,2,10,42,0)),
    new VenusZeichen(Sign.Fische, new DateTime(2005,2,26,10,7,0)),
    new VenusZeichen(Sign.Widder, new DateTime(2005,3,22,11,25,0)),
    new VenusZeichen(Sign.Stier, new DateTime(2005,4,15,15,37,0)),
    new VenusZeichen(Sign.Zwilling, new DateTime(2005,5,9,23,14,0)),
    new VenusZeichen(Sign.Krebs, new DateTime(2005,6,3,18,18,0)),
    new VenusZeichen(Sign.Loewe, new DateTime(2005,6,28,0,53,0)),
    new VenusZeichen(Sign.Jungfrau, new DateTime(2005,7,22,20,1,0)),
    new VenusZeichen(Sign.Waage, new DateTime(2005,8,16,22,5,0)),
    new VenusZeichen(Sign.Skorpion, new DateTime(2005,9,11,11,14,0)),
    new VenusZeichen(Sign.Schuetze, new DateTime(2005,10,7,20,0,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(2005,11,5,3,10,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(2005,12,15,10,57,0)),
    new VenusZeichen(Sign.Steinbock, new DateTime(2006,1,1,15,18,0)),
    new VenusZeichen(Sign.Wassermann, new DateTime(2006,3,5,3,39,0)),
};

    }
}
