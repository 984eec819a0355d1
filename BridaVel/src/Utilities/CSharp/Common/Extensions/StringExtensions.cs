using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using BridaVel.Utilities.CSharp.Common.IO;
using System;
using System.Linq;

namespace BridaVel.Utilities.CSharp.Common.Extensions
{
    public static class StringExtensions
    {
        public static int CommonPrefixLength(this string text1, string text2)
        {
            var n = Math.Min(text1.Length, text2.Length);
            for (var i = 0; i < n; i++)
            {
                if (text1[i] != text2[i])
                {
                    return i;
                }
            }
            return n;
        }

        public static int CommonSuffixLength(this string text1, string text2)
        {
            var n = Math.Min(text1.Length, text2.Length);
            for (var i = 1; i <= n; i++)
            {
                if (text1[text1.Length - i] !=
                    text2[text2.Length - i])
                {
                    return i - 1;
                }
            }
            return n;
        }


        /// <summary>
        /// Determines if there is an overlap between the end of one string and the beginning of another.
        /// </summary>
        /// <param name="text1">The first string.</param>
        /// <param name="text2">The second string.</param>
        /// <returns>The number of characters common to the end of the first string and the beginning of the second string.</returns>
        public static int CommonOverlapLength(this string text1, string text2)
        {
            if (text1.Length == 0 || text2.Length == 0)
            {
                return 0;
            }

            if (text1.Length > text2.Length)
            {
                text1 = text1.Substring(text1.Length - text2.Length);
            }
            else if (text1.Length < text2.Length)
            {
                text2 = text2.Substring(0, text1.Length);
            }

            var maxLength = Math.Min(text1.Length, text2.Length);
            if (text1 == text2)
            {
                return maxLength;
            }

            var bestOverlap = 0;
            var length = 1;
            while (true)
            {
                var pattern = text1.Substring(maxLength - length);
                int index = text2.IndexOf(pattern, StringComparison.Ordinal);
                if (index == -1)
                {
                    return bestOverlap;
                }

                length += index;
                if (index == 0 || string.CompareOrdinal(text1, maxLength - length, text2, 0, length) == 0)
                {
                    bestOverlap = length;
                    length++;
                }
            }
        }

        public static string ReplaceRange(this string original, int offset, int length, string replacement)
        {
            var sb = new StringBuilder(original.Length + replacement.Length - length);
            sb.Append(original, 0, offset);
            sb.Append(replacement);
            sb.Append(original, offset + length, original.Length - (offset + length));
            return sb.ToString();
        }


        public static bool Contains(this String source, string value, CultureInfo culture, CompareOptions comparisonType)
        {
            return culture.CompareInfo.IndexOf(source, value, comparisonType) != -1;
        }


        public static IEnumerable<string> GetLines(this string text)
        {
            using (var reader = new StringReader(text))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    yield return line;
                }
            }
        }

        public static string GetLeadingWhitespace(this string text)
        {
            var i = 0;
            while (i < text.Length && char.IsWhiteSpace(text[i]))
            {
                i++;
            }

            return text.Substring(0, i);
        }

        public static string GetTrailingWhitespace(this string text)
        {
            var i = text.Length;
            while (i > 0 && char.IsWhiteSpace(text[i - 1]))
            {
                i--;
            }

            return text.Substring(i);
        }

        public static bool HasLineBreak(this string text)
        {
            return text.Contains("\n");
        }

        public static Stream ToStream(this string text)
        {
            Stream stream = new TemporaryStream(0L);
            using (var writer = new StreamWriter(stream, Encoding.UTF8, 4096, true))
            {
                writer.Write(text);
            }

            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Replace problematic characters with XML character entities.
        /// </summary>
        /// <param name="text">The text to substitute character entities.</param>
        /// <returns>The substituted text.</returns>
        public static string SubstituteXmlCharacterEntities(this string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        /// <summary>
        /// Returns SubString of the string(must not be null), requesting start and end index and protecting against out of bounds errors.
        /// </summary>
        /// <param name="text">The text you wish to sub</param>
        /// <param name="startIndex">The index of the first character.</param>
        /// <param name="endIndex">The index of the last character.</param>
        /// <returns>a string object representation that is a substring of this instance starting at startIndex, up to and including endIndex. An endIndex that is not valid within the source string is clamped to its end. Returns an empty string if startIndex is not valid within the source string</returns>
        public static string SafeSubstring(this string text, int startIndex, int endIndex)
        {
            var sourceLength = endIndex < startIndex || endIndex >= text.Length ? text.Length - 1 : endIndex;

            if (startIndex < 0 || startIndex >= text.Length || startIndex > sourceLength)
            {
                return string.Empty;
            }

            return text.Substring(startIndex, sourceLength - startIndex + 1);
        }

        public static String NormalizeWhitespace(this String text)
        {
            var sb = new StringBuilder();
            var i = text.IndexOfNextNonWhitespace();
            while (i >= 0 && i < text.Length)
            {
                sb.Append(text[i]);
                if (Char.IsWhiteSpace(text[i]))
                {
                    i = text.IndexOfNextNonWhitespace(i);
                }
                else
                {
                    i++;
                }
            }

            return sb.ToString();
        }

        public static int IndexOfNextNonWhitespace(this String text, int startIndex = 0)
        {
            var i = startIndex;
            while (i < text.Length && Char.IsWhiteSpace(text[i]))
                i++;

            if (i >= text.Length)
                return -1;

            return i;
        }

        public static Boolean IsWhitespace(this String text)
        {
            return text.All(c => Char.IsWhiteSpace(c));
        }
    }
}
