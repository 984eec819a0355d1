using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaVel.Utilities.CSharp.Common.Text
{
	public static class StringTokenizer
	{
		public static IEnumerable<string> SplitAndEnumerate(this string text, char splitChar)
		{
			return SplitAndEnumerate(text, new[] { splitChar });
		}

		public static IEnumerable<string> SplitAndEnumerate(this string text, char[] splitChars)
		{
			if (string.IsNullOrEmpty(text))
				yield break;

			// Empty entries are dropped: "a,,b" split on ',' gives "a", "b".
			var tokens = text.Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
			if (tokens == null)
				yield break;

			foreach (var token in tokens)
				yield return token;
		}

		/// <summary>
		/// Moves index past a run of skipChar and returns whether characters remain. Null or empty
		/// text returns false and leaves index unchanged.
		/// </summary>
		public static bool SkipChar(this string text, ref int index, char skipChar)
		{
			if (string.IsNullOrEmpty(text))
				return false;

			int length = text.Length;
			while (index < length && text[index] == skipChar)
				index++;

			return index < length;
		}

		/// <summary>
		/// Returns a string containing the next token from the string text.
		/// </summary>
		/// <returns>
		/// A string containing the next token from the string text.
		/// If the token is empty or index is beyond the end of the string, NULL is returned.
		/// The global index will move to the next token.
		/// 
		/// You can use SkipChar() series methods to transfer through charcters you don't want to count as tokens.
		/// </returns>
		public static string GetNextToken(this string text, ref int index, char stopChar)
		{
			if (string.IsNullOrEmpty(text))
				return null;

			int len = text.Length;
			var start = index;
			while (index < len && text[index] != stopChar)
				index++;

			// Index stops on stopChar, not past it, so call SkipChar before the next token.
			// Example: "a,b" from 0 with ',' gives "a", index 1.
			if (index <= start)
				return null;

			return text.Substring(start, index - start);
		}
	}
}
