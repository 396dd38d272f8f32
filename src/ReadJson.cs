/*
 * Looks up a text description for a sign name within one of four categories, taken from the
 * sternzeichen.json text that Global.ReadJsonStringFromResources returns. ReadSigns parses that
 * text into the nested Root, picks the list named by SignType and returns the Beschreibung stored
 * at a fixed position for the sign name. The nested Root and its element classes only mirror the
 * JSON shape. No state is kept between calls, so each call reads and parses the text again.
 */
using System.Collections.Generic;
using System.Text.Json;

namespace Raltetor.Profile
{
    public class ReadJson
    {
    
            public class Sternzeichen
            {
                public string? Steinbock { get; set; }
                public string? Wassermann { get; set; }
                public string? Fische { get; set; }
                public string? Widder { get; set; }
                public string? Stier { get; set; }
                public string? Zwilling { get; set; }
                public string? Krebs { get; set; }
                public string? Loewe { get; set; }
                public string? Jungfrau { get; set; }
                public string? Waage { get; set; }
                public string? Skorpion { get; set; }
                public string? Schuetze { get; set; }
            }

            public class Aszendent
            {
                public string? Name { get; set; }
                public string? Beschreibung { get; set; }
            }
            /// <summary>
            /// Shape of the whole JSON document. System.Text.Json with default options matches
            /// property names case-sensitively, so the keys must be exactly SternzeichenRead,
            /// Aszendent, Venus and Deszendent, and a key absent from the file leaves its list
            /// null. Inside ReadJson this nested Root takes precedence over Raltetor.Profile.Root,
            /// so it is the type ReadSigns deserializes.
            /// </summary>
            public class Root
            {
            /// <summary>
            /// Each list is read by position, so it needs twelve entries in the order of the switch
            /// cases, from Steinbock at index 0 to Schuetze at index 11.
            /// </summary>
            public List<SternzeichenRead> SternzeichenRead { get; set; }
            public List<Aszendent> Aszendent { get; set; }
            public List<Venus> Venus { get; set; }

            public List<Deszendent> Deszendent { get; set; }
        }

        /// <summary>
        /// Entry of the SternzeichenRead list. ReadSigns returns only its Beschreibung and never
        /// compares Name with the requested sign.
        /// </summary>
        public class SternzeichenRead
            {
                public string Name { get; set; }
            public string Beschreibung { get; set; }
        }
        /// <summary>
        /// Same Name and Beschreibung shape as SternzeichenRead, used as a separate type for the
        /// Venus list and, below, the Deszendent list.
        /// </summary>
        public class Venus
        {
            public string Name { get; set; }
            public string Beschreibung { get; set; }
        }

        public class Deszendent
        {
            public string Name { get; set; }
            public string Beschreibung { get; set; }
        }
        /// <summary>
        /// Returns the Beschreibung for Zeichen within the category named by SignType, or an empty
        /// string when either argument matches no case. Both arguments use exact, case-sensitive
        /// equality, so "steinbock" or "Zwillinge" yields "". Example: ReadSigns("Krebs", "Venus")
        /// skips the first two blocks, maps Krebs to index 6 and returns
        /// data.Venus[6].Beschreibung.
        /// </summary>
        public string ReadSigns(string Zeichen,string SignType)
        {
            // The text is fetched and parsed again on every call, so calling this in a loop
            // repeats all of that work each time.
            var json = Global.ReadJsonStringFromResources("sternzeichen.json");
            // If the JSON text is the literal null, data is null and any indexed lookup below
            // throws NullReferenceException. A list shorter than the index it needs throws
            // ArgumentOutOfRangeException.
            Root data = JsonSerializer.Deserialize<Root>(json);

            if(SignType == "Sternzeichen")
            {
                // Maps the sign name to a list index from 0 to 11. All four switches use the same
                // order, so reordering the entries in the JSON arrays changes which text is
                // returned.
                switch (Zeichen)
                {
                    case "Steinbock":
                        return data.SternzeichenRead[0].Beschreibung;
                    case "Wassermann":
                        return data.SternzeichenRead[1].Beschreibung;
                    case "Fische":
                        return data.SternzeichenRead[2].Beschreibung;
                    case "Widder":
                        return data.SternzeichenRead[3].Beschreibung;
                    case "Stier":
                        return data.SternzeichenRead[4].Beschreibung;
                    case "Zwilling":
                        return data.SternzeichenRead[5].Beschreibung;
                    case "Krebs":
                        return data.SternzeichenRead[6].Beschreibung;
                    case "Loewe":
                        return data.SternzeichenRead[7].Beschreibung;
                    case "Jungfrau":
                        return data.SternzeichenRead[8].Beschreibung;
                    case "Waage":
                        return data.SternzeichenRead[9].Beschreibung;
                    case "Skorpion":
                        return data.SternzeichenRead[10].Beschreibung;
                    case "Schuetze":
                        return data.SternzeichenRead[11].Beschreibung;
                    // An unknown sign leaves the switch. The later SignType checks cannot match,
                    // so control reaches the empty-string return.
                    default:
                        break;
                }
            }
            // Same index mapping, applied to the Aszendent list.
            if(SignType =="Aszendent") {
                switch (Zeichen)
                {
                 
                    case "Steinbock":
                        return data.Aszendent[0].Beschreibung;
                    case "Wassermann":
                        return data.Aszendent[1].Beschreibung;
                    case "Fische":
                        return data.Aszendent[2].Beschreibung;
                    case "Widder":
                        return data.Aszendent[3].Beschreibung;
                    case "Stier":
                        return data.Aszendent[4].Beschreibung;
                    case "Zwilling":
                        return data.Aszendent[5].Beschreibung;
                    case "Krebs":
                        return data.Aszendent[6].Beschreibung;
                    case "Loewe":
                        return data.Aszendent[7].Beschreibung;
                    case "Jungfrau":
                        return data.Aszendent[8].Beschreibung;
                    case "Waage":
                        return data.Aszendent[9].Beschreibung;
                    case "Skorpion":
                        return data.Aszendent[10].Beschreibung;
                    case "Schuetze":
                        return data.Aszendent[11].Beschreibung;
                    default:
                        break;
                }
            }
            // Same index mapping, applied to the Venus list.
            if (SignType == "Venus")
            {
                switch (Zeichen)
                {
                    case "Steinbock":
                        return data.Venus[0].Beschreibung;
                    case "Wassermann":
                        return data.Venus[1].Beschreibung;
                    case "Fische":
                        return data.Venus[2].Beschreibung;
                    case "Widder":
                        return data.Venus[3].Beschreibung;
                    case "Stier":
                        return data.Venus[4].Beschreibung;
                    case "Zwilling":
                        return data.Venus[5].Beschreibung;
                    case "Krebs":
                        return data.Venus[6].Beschreibung;
                    case "Loewe":
                        return data.Venus[7].Beschreibung;
                    case "Jungfrau":
                        return data.Venus[8].Beschreibung;
                    case "Waage":
                        return data.Venus[9].Beschreibung;
                    case "Skorpion":
                        return data.Venus[10].Beschreibung;
                    case "Schuetze":
                        return data.Venus[11].Beschreibung;
                    default:
                        break;
                }
            }
            // Same index mapping, applied to the Deszendent list. It is reached only when no
            // earlier block has returned.
            if (SignType == "Deszendent")
            {
                switch (Zeichen)
                {
                    case "Steinbock":
                        return data.Deszendent[0].Beschreibung;
                    case "Wassermann":
                        return data.Deszendent[1].Beschreibung;
                    case "Fische":
                        return data.Deszendent[2].Beschreibung;
                    case "Widder":
                        return data.Deszendent[3].Beschreibung;
                    case "Stier":
                        return data.Deszendent[4].Beschreibung;
                    case "Zwilling":
                        return data.Deszendent[5].Beschreibung;
                    case "Krebs":
                        return data.Deszendent[6].Beschreibung;
                    case "Loewe":
                        return data.Deszendent[7].Beschreibung;
                    case "Jungfrau":
                        return data.Deszendent[8].Beschreibung;
                    case "Waage":
                        return data.Deszendent[9].Beschreibung;
                    case "Skorpion":
                        return data.Deszendent[10].Beschreibung;
                    case "Schuetze":
                        return data.Deszendent[11].Beschreibung;
                    default:
                        break;
                }
            }
            // Fallback for an unrecognized SignType or Zeichen: callers get an empty string rather
            // than null or an exception.
            return "";
            }

        }
    }
