/*
 * Swaps whole strings for single Private Use Area chars (U+E000 to U+F8FF) and back. Encode gives
 * each new string the next free char and returns the same char for a repeated string. Decode
 * expands every mapped char in its input. Private-use chars found inside encoded strings are
 * blacklisted so they are not handed out later.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BridaVel.Utilities.CSharp.Common.Text
{
	public class StringToCharacterEncoder
	{
		Dictionary<string, char> mMapping = new Dictionary<string, char>();
		Dictionary<char, string> mReverseMapping = new Dictionary<char, string>();

		HashSet<char> mPrivateAreaCharactersBlackList;

		/// <summary>
		/// Next candidate char; it only grows, so the 6400 chars of the range are each handed out
		/// at most once.
		/// </summary>
		ushort mCurrentPrivateUseAreaCharacter = mPrivateUseAreaStart;  //    E000–F8FF	Private Use Area

		const ushort mPrivateUseAreaStart = 0xe000;
		const ushort mPrivateUseAreaEnd = 0xF8FF;

		public char Encode(string text)
		{
			for(int i=0;i<text.Length;i++)
			{
				if (text[i] >= mPrivateUseAreaStart && text[i] <= mPrivateUseAreaEnd)
				{
					if (mPrivateAreaCharactersBlackList == null)
						mPrivateAreaCharactersBlackList = new HashSet<char>();

					mPrivateAreaCharactersBlackList.Add(text[i]);
				}
			}

			char character;
			if (!mMapping.TryGetValue(text, out character))
			{
				character = GetNextPrivateUseAreaCharacter();
				mMapping[text] = character;
				mReverseMapping[character] = text;
			}
			return character;
		}

		public string Decode(string input)
		{
			string output = input;
			for(int i=0;i<input.Length;i++)
			{
				var c = input[i];
				string decode;
				if (c >= mPrivateUseAreaStart && c <= mPrivateUseAreaEnd  &&
					mReverseMapping.TryGetValue(c, out decode))
				{
					// At the first mapped char, the rest is rebuilt by the inner loop, which
					// leaves i at input.Length so the outer loop ends after one pass.
					var sb = new StringBuilder(input.Length);
					sb.Append(input, 0, i);
					sb.Append(decode);
					i++;
					for (; i < input.Length; i++)
					{
						c = input[i];
						if (c >= mPrivateUseAreaStart && c <= mPrivateUseAreaEnd && mReverseMapping.TryGetValue(c, out decode))
							sb.Append(decode);
						else
							sb.Append(c);
					}
					output = sb.ToString();
				}
			}

			return output;
		}

		private char GetNextPrivateUseAreaCharacter()
		{
			while(mCurrentPrivateUseAreaCharacter <= mPrivateUseAreaEnd)
			{
				var character = (char)mCurrentPrivateUseAreaCharacter;
				if (mPrivateAreaCharactersBlackList == null ||
					!mPrivateAreaCharactersBlackList.Contains(character))
				{
					mCurrentPrivateUseAreaCharacter++;
					return character;
				}
				mCurrentPrivateUseAreaCharacter++;
			}

			// Reached once all 6400 chars from 0xE000 to 0xF8FF are handed out or blacklisted.
			throw new Exception("No more private user area characters to use.");
		}
	}
}
