/*
 * Converts three-letter language codes between the bibliographic ISO 639-2/B forms and the
 * terminological forms, for the 21 languages whose two forms differ. The two switches hold the
 * same pairs mirrored, so a lowercase code mapped one way and then back returns to itself. Any
 * code outside the table is returned unchanged.
 */
namespace BridaVel.Utilities.CSharp.Common
{
    using System;
    public class Iso6393Utils
    {
        /// <summary>
        /// Matching is exact and case-sensitive: "ger" gives "deu", but "GER" comes back as "GER".
        /// A null input matches no case and is returned as null.
        /// </summary>
        public static string mapToIso6393Code(String iso)
        {
            switch (iso)
            {
                case "alb": iso = "sqi"; break;
                case "arm": iso = "hye"; break;
                case "baq": iso = "eus"; break;
                case "bur": iso = "mya"; break;
                case "chi": iso = "zho"; break;
                case "cze": iso = "ces"; break;
                case "dut": iso = "nld"; break;
                case "fre": iso = "fra"; break;
                case "geo": iso = "kat"; break;
                case "ger": iso = "deu"; break;
                case "gre": iso = "ell"; break;
                case "ice": iso = "isl"; break;
                case "mac": iso = "mkd"; break;
                case "mao": iso = "mri"; break;
                case "per": iso = "fas"; break;
                case "rum": iso = "ron"; break;
                case "scc": iso = "srp"; break;
                case "scr": iso = "hrv"; break;
                case "slo": iso = "slk"; break;
                case "tib": iso = "bod"; break;
                case "wel": iso = "cym"; break;
            }
            return iso;
        }
        
           public static string mapToIso6392BCode(String iso)
        {
		   // Null, empty or whitespace-only input returns an empty string rather than null.
		   if( string.IsNullOrWhiteSpace(iso) ) {
				return string.Empty;
		   }
            // Lowercasing applies only to the lookup: "DEU" gives "ger", while an unmatched "Eng"
            // keeps its original casing.
            switch (iso.ToLower())
            {
                case "sqi": iso = "alb"; break;
                case "hye": iso = "arm"; break;
                case "eus": iso = "baq"; break;
                case "mya": iso = "bur"; break;
                case "zho": iso = "chi"; break;
                case "ces": iso = "cze"; break;
                case "nld": iso = "dut"; break;
                case "fra": iso = "fre"; break;
                case "kat": iso = "geo"; break;
                case "deu": iso = "ger"; break;
                case "ell": iso = "gre"; break;
                case "isl": iso = "ice"; break;
                case "mkd": iso = "mac"; break;
                case "mri": iso = "mao"; break;
                case "fas": iso = "per"; break;
                case "ron": iso = "rum"; break;
                case "srp": iso = "scc"; break;
                case "hrv": iso = "scr"; break;
                case "slk": iso = "slo"; break;
                case "bod": iso = "tib"; break;
                case "cym": iso = "wel"; break;
            }
            return iso;
        }
    }
}
