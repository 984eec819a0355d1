/*
 * Replaces every occurrence of the mapped keys in one left-to-right pass. The Create overload,
 * chosen by dictionary type, picks CharToStringEngine for char keys and StringEngine for string
 * keys. Inserted replacements are never scanned again. When nothing matches, the input string
 * itself is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BridaVel.Utilities.CSharp.Common.Text
{
	public abstract class ReplaceEngine
	{
		public static ReplaceEngine Create(IDictionary<string, string> mappings)
		{
			return new StringEngine<string>(mappings);
		}

		public static ReplaceEngine Create(IDictionary<string, char> mappings)
		{
			return new StringEngine<char>(mappings);
		}

		public static ReplaceEngine Create(IDictionary<char, string> mappings)
		{
			return new CharToStringEngine(mappings);
		}

		public abstract string ReplaceIn(string text);

		#region CharToStringEngine
		class CharToStringEngine : ReplaceEngine
		{
			private const int AsciiTableSize = 256;
			private readonly string[] mAsciiLookup;
			private readonly Dictionary<char, string> mNonAsciiLookup = new Dictionary<char, string>();

			public CharToStringEngine(IDictionary<char, string> mappings)
			{
				// Chars below 256 use a direct array slot, and all others go to the dictionary.
				mAsciiLookup = new string[AsciiTableSize];

				foreach (var entry in mappings)
				{
					if (entry.Key < mAsciiLookup.Length)
						mAsciiLookup[entry.Key] = entry.Value;
					else
						mNonAsciiLookup.Add(entry.Key, entry.Value);
				}
			}

			public unsafe override string ReplaceIn(string text)
			{
				string replacement;
				int toReplaceIndex = IndexOfReplacement(text, 0, out replacement);
				if (toReplaceIndex < 0) return text;

				// Capacity is a guess of 1.5 times the input length; the builder grows if
				// replacements are longer.
				var result = new StringBuilder((int)(text.Length * 1.5));
				int lastAppended = 0;
				do
				{
					result.Append(text, lastAppended, toReplaceIndex - lastAppended);
					result.Append(replacement);
					lastAppended = toReplaceIndex + 1;

					// The search resumes at lastAppended, which is at least 1 here, so a found
					// index is always positive and the > 0 test stops only on -1.
					toReplaceIndex = IndexOfReplacement(text, lastAppended, out replacement);

				} while (toReplaceIndex > 0);

				result.Append(text, lastAppended, text.Length - lastAppended);
				return result.ToString();
			}

			private unsafe int IndexOfReplacement(string text, int start, out string replacement)
			{
				int len = text.Length;
				fixed (char* chars = text)
				{
					for (int i = start; i < len; i++)
					{
						var current = *(chars + i);
						if ((int)current < mAsciiLookup.Length)
						{
							// A null slot means no mapping, so a char below 256 mapped to null is
							// left as is. A higher char mapped to null matches and appends
							// nothing, so it is removed.
							if (mAsciiLookup[current] != null)
							{
								replacement = mAsciiLookup[current];
								return i;
							}
						}
						else if (mNonAsciiLookup.TryGetValue(current, out replacement))
						{
							return i;
						}
					}
				}

				replacement = null;
				return -1;
			}
		}
		#endregion

		#region StringEngine
		class StringEngine<T> : ReplaceEngine
		{
			/// <summary>
			/// Mappings are grouped by the first char of their key, and mFirstChars lets IndexOfAny
			/// jump to candidate positions. Keys must be non-empty, since Key[0] is read.
			/// </summary>
			private readonly Dictionary<char, List<KeyValuePair<string, T>>> mMappingIndex = new Dictionary<char, List<KeyValuePair<string, T>>>();
			private readonly char[] mFirstChars;

			public StringEngine(IDictionary<string, T> mappings)
			{
				List<char> mfc = new List<char>();
				foreach (var mapping in mappings)
				{
					List<KeyValuePair<string, T>> mapList;
					char first = mapping.Key[0];
					if (!mMappingIndex.TryGetValue(first, out mapList))
					{
						mapList = new List<KeyValuePair<string, T>>();
						mMappingIndex[first] = mapList;
						mfc.Add(first);
					}
					mapList.Add(mapping);
				}
				mFirstChars = mfc.ToArray();
			}

			public override string ReplaceIn(string text)
			{
				string toReplace;
				T replacement;
				int toReplaceIndex = IndexOfReplacement(text, 0, out toReplace, out replacement);
				if (toReplaceIndex < 0) return text;

				var result = new StringBuilder(text.Length);
				int lastAppended = 0;
				do
				{
					result.Append(text, lastAppended, toReplaceIndex - lastAppended);
					// T goes through Append(object) and so through ToString, which works for both
					// char and string replacements.
					result.Append(replacement);
					// Resuming after the matched key keeps matches from overlapping. For example,
					// with {"&lt;"→"<"} on "a&lt;b", the match is at 1; "a" and "<" are appended,
					// the scan resumes at 5, and "b" is appended, giving "a<b".
					lastAppended = toReplaceIndex + toReplace.Length;

					toReplaceIndex = IndexOfReplacement(text, lastAppended, out toReplace, out replacement);

				} while (toReplaceIndex >= 0);

				result.Append(text, lastAppended, text.Length - lastAppended);
				return result.ToString();
			}

			private int IndexOfReplacement(string text, int start, out string toReplace, out T replacement)
			{
				int i = start;

				while ((i = text.IndexOfAny(mFirstChars, i)) >= 0)
				{
					if (TryGetReplacementAt(text, i, out toReplace, out replacement))
						return i;
					i++;
				}

				toReplace = null;
				replacement = default(T);
				// IndexOfAny returned -1 to end the loop, so this returns -1.
				return i;
			}

			private bool TryGetReplacementAt(string text, int index, out string toReplace, out T replacement)
			{
				var candidates = mMappingIndex[text[index]];
				// Candidates are tried in the dictionary's enumeration order, and the first full
				// match wins, not the longest. With both "a" and "ab" mapped, that order decides
				// which one applies.
				for (int j = 0; j < candidates.Count; j++)
				{
					var candidate = candidates[j];
					// The comparison is ordinal and case-sensitive, and a key running past the end
					// of text doesn't match.
					if (string.CompareOrdinal(text, index, candidate.Key, 0, candidate.Key.Length) == 0)
					{
						toReplace = candidate.Key;
						replacement = candidate.Value;
						return true;
					}
				}

				toReplace = null;
				replacement = default(T);
				return false;
			}
		}

		#endregion
	}
}
