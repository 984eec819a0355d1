/*
 * Turns strings into a flat character sequence, optionally lowercased, and marks line boundaries
 * with '\0'.
 */
using System.Collections.Generic;

namespace BridaVel.Utilities.CSharp.Common.Extensions
{

    public static class Enumerables
    {
        public static IEnumerable<char> GetCharEnumerable(this string text, bool caseSensitive = true)
        {
            // Null or empty text yields no characters.
            if (string.IsNullOrEmpty(text))
            {
                yield break;
            }

            foreach (var c in text)
            {
                yield return caseSensitive ? c : char.ToLower(c);
            }
        }

        public static IEnumerable<char> GetCharEnumerable(this IEnumerable<string> text, bool caseSensitive = true)
        {
            var count = 0;
            foreach (string line in text)
            {
                // Every line except the first gets a '\0' before it. So ["ab","c"] yields a, b,
                // \0, c, and ["a","","b"] yields a, \0, \0, b.
                if (count++ > 0)
                {
                    // \0 = null terminator
                    yield return '\0';
                }

                foreach (var c in GetCharEnumerable(line, caseSensitive))
                {
                    yield return c;
                }
            }
        }


    }
}
