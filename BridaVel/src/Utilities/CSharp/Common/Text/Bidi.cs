/*
 * Handles the Unicode left-to-right mark (U+200E) and right-to-left mark (U+200F). Tokenize cuts
 * text at these marks into tokens tagged with a direction. Each mark switches the direction for
 * the text that follows it.
 */
using System;
using System.Collections.Generic;

namespace BridaVel.Utilities.CSharp.Common.Text
{
	public static class Bidi
	{
		private static readonly char[] BidiChars = new char[]
		{
			LEFT_TO_RIGHT_CHAR, RIGHT_TO_LEFT_CHAR
		};

		public const char LEFT_TO_RIGHT_CHAR = '\x200E';
		public const char RIGHT_TO_LEFT_CHAR = '\x200F';

		public static char GetBiDiChar(TextDirection dir)
		{
			return dir == TextDirection.LeftToRight ? LEFT_TO_RIGHT_CHAR : RIGHT_TO_LEFT_CHAR;
		}

		public static bool ContainsRightToLeftMark(this string text)
		{
			return text.IndexOf(Bidi.RIGHT_TO_LEFT_CHAR) != -1;
		}

		public static char GetChar(TextDirection dir)
		{
			return (dir == TextDirection.LeftToRight)
				? LEFT_TO_RIGHT_CHAR
				: RIGHT_TO_LEFT_CHAR;
		}

		public static IEnumerable<BiDiToken> Tokenize(string text, TextDirection defaultDirection = TextDirection.LeftToRight)
		{
			var direction = defaultDirection;
			int tokenStart = 0;
			int tokenEnd = text.IndexOfAny(Bidi.BidiChars);

			while (tokenEnd != -1)
			{
				var bidiChar = text[tokenEnd];
				int tokenLength = tokenEnd - tokenStart;

				if (bidiChar == Bidi.LEFT_TO_RIGHT_CHAR)
				{
					// A pending segment is emitted only if it is longer than one char and the
					// direction really changes, and the mark stays as the first char of the next
					// token. For example, "ab", RLM, "cd", LRM, "ef" with the LTR default gives
					// "ab" LTR, RLM+"cd" RTL, then LRM+"ef" LTR.
					if (tokenLength > 1 && direction == TextDirection.RightToLeft)
					{
						string token = text.Substring(tokenStart, tokenLength);
						yield return new BiDiToken(token, direction); tokenStart = tokenEnd;
					}
					// A segment of one char is not cut off, so for "a", RLM, "b" the single token
					// "a"+RLM+"b" ends up RTL.
					direction = TextDirection.LeftToRight;
				}
				else
				{
					if (tokenLength > 1 && direction == TextDirection.LeftToRight)
					{
						string token = text.Substring(tokenStart, tokenLength);
						yield return new BiDiToken(token, direction); tokenStart = tokenEnd;
					}
					direction = TextDirection.RightToLeft;
				}

				tokenEnd = text.IndexOfAny(Bidi.BidiChars, tokenEnd + 1);

			}

			// The remainder is always yielded, so empty text gives one empty token in the default
			// direction.
			string lastToken = text.Substring(tokenStart, text.Length - tokenStart);
			yield return new BiDiToken(lastToken, direction);
		}
	}

	public struct BiDiToken
	{
		public BiDiToken(string text, TextDirection direction) : this()
		{
			Text = text;
			Direction = direction;
		}

		public string Text { get; private set; }
		public TextDirection Direction { get; private set; }
	}
}
