/*
 * Tells whether text contains Canadian Aboriginal syllabics and holds a space-padded binary
 * collation clause for SQL text.
 */
using System.Text.RegularExpressions;
using BridaVel.Utilities.CSharp.Common;
	
namespace BridaVel.Utilities.CSharp.Common
{
	/// <summary>
	/// Utility class to detect certain languages.
	/// </summary>
	public static class LanguageDetectUtil
	{
		public const string COLLATE_LATIN_GENERAL_BIN = " collate Latin1_General_BIN ";
		
		/// <summary>
		/// Null or empty input returns false before the regex runs. Because the pattern is
		/// unanchored, one syllabics character anywhere is enough.
		/// </summary>
		public static bool IsInuktitut(this string input) 
		{
            if (string.IsNullOrEmpty(input)) return false;
            return input.Match(@"\p{IsUnifiedCanadianAboriginalSyllabics}");
        }
		
		private static bool Match(this string input, string pattern) {
            return Regex.Match(input, pattern).Success;
        }
		
			
			
	}
}
