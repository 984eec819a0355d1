/*
 * Computes the Levenshtein edit distance with a full dynamic-programming table. Each cell holds
 * the fewest single-character insertions, deletions and substitutions needed between two prefixes.
 */
using System;

namespace BridaVel.Utilities.CSharp.Common
{
    public class StringDistance
    {
        /// <summary>
        /// Characters compare case-sensitively: "kitten" and "sitting" give 3, and "A" against "a"
        /// gives 1. Null inputs throw.
        /// </summary>
        public static int compute(string s, string t)
        {
            int n = s.Length;
            int m = t.Length;
            int[,] d = new int[n + 1, m + 1];
    
            // Step 1
            if (n == 0)
            {
                // An empty s needs m insertions, so "" against "abc" gives 3.
                return m;
            }
    
            if (m == 0)
            {
                return n;
            }

            
            int cost = 0;

            // Step 2
            for (int i = 0; i <= n; d[i, 0] = i++) {
	        }

            // Together with the loop above, this seeds the edges with 0..n and 0..m, the cost of
            // building each prefix from nothing.
            for (int j = 0; j <= m; d[0, j] = j++) {
	        }
    
            // Step 3
            for (int i = 1; i <= n; i++)
            {
                //Step 4
                for (int j = 1; j <= m; j++)
                {
                    // Step 5
                    cost = (t.Substring(j-1, 1) == s.Substring(i-1, 1) ? 0 : 1);
    
                    // Step 6
                    d[i, j] = Min3(d[i-1, j]+1, d[i, j-1]+1, d[i-1, j-1] + cost);

                }
            }

            // Step 7
            return d[n, m];
        }
    
        private static int Min3(int a, int b, int c) {
            return Math.Min(Math.Min(a, b), c);
        }
    }
}
