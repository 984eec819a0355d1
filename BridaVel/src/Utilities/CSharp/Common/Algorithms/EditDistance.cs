using System;
using System.Collections.Generic;

namespace BridaVel.Utilities.CSharp.Common.Algorithms
{
    public static class EditDistance
    {
        public const int EarlyRejectionEditDistance = Int32.MaxValue;
        public const float NormalizedExactMatch = 1.0f;
        public const float NormalizedDistinctMatch = 0.0f;

        /// <summary>
        /// Levenshtein distance over token lists; returns EarlyRejectionEditDistance once the
        /// distance surely exceeds distanceThreshold.
        /// </summary>
        public static int Between<T>(IList<T> small, IList<T> big, int distanceThreshold = Int32.MaxValue)
        {
            return Between<T>(small, big, EqualityComparer<T>.Default, distanceThreshold);
        }

        public static int Between<T>(IList<T> small, IList<T> big, IEqualityComparer<T> comparer, int distanceThreshold = Int32.MaxValue)
        {
            // Reference equality only; equal contents in two lists go through the full path.
            if (small == big) { return 0; }

            // Length difference is a lower bound on the distance, e.g. 3 and 10 items with
            // threshold 5 is rejected without comparing.
            if (Math.Abs(big.Count - small.Count) > distanceThreshold) { return EarlyRejectionEditDistance; }

            // Ensure arguments are ordered by size (potentially important for performance/memory)            
            if (small.Count > big.Count) { Swap(ref small, ref big); }

            // Find common prefix
            int prefix = 0;
            while ((prefix < small.Count) && comparer.Equals(small[prefix], big[prefix])) { ++prefix; }
            // If the small string can be found at the begining of big, we're done.
            if (prefix == small.Count) { return (big.Count - small.Count); }

            // Find common suffix
            int suffix = 0;
            int smallIdx = small.Count - 1;
            int bigIdx = big.Count - 1;
            // Stops at prefix so prefix and suffix never overlap in the small list.
            while ((smallIdx >= prefix) && comparer.Equals(small[smallIdx], big[bigIdx])) 
            { 
                --smallIdx; 
                --bigIdx; 
                ++suffix;
            }
            
            // Compute dimensions of array to operate on
            int smallDiff = small.Count - suffix - prefix;
            int bigDiff = big.Count - suffix - prefix;

            // Handle some special case values, minor optimization
            if ((smallDiff <= 2) && ((smallDiff == 0) || (bigDiff <= 2)))
            {
                // If big or small become zero length, we're done.
                return bigDiff;                
            }


            // If our threshold is greater than the maximum edit distance (size of maximum string),
            // pin our threshold to the maximum edit distance.
            distanceThreshold = Math.Min(distanceThreshold, bigDiff);
            // One row of the DP table, covering only the differing middle after prefix and suffix
            // are cut off.
            int[] currentArray = new int[bigDiff];
            for (int i = 0; i < distanceThreshold; ++i)
                currentArray[i] = i + 1;
            // Distance threshold will guarantee we never look at any really invalid values
            for (int i = distanceThreshold; i < currentArray.Length; i++)
                currentArray[i] = distanceThreshold + 1;

            int sizeDiff = bigDiff - smallDiff;
            // inner and rightMin bound the diagonal band of width about twice the threshold; cells
            // outside it are never computed.
            int negOffset = distanceThreshold - sizeDiff;
            bool testWithEarlyExit = (distanceThreshold < bigDiff);
            int inner = 0;
            int rightMin = distanceThreshold;            
            int b = 0;
            for (int i = 0; i < smallDiff; i++)
            {
                b = i;
                int currentStart = i;
                T smallToken = small[i + prefix];                    
                inner+= ((i > negOffset)?1 : 0);
                rightMin += ((rightMin < bigDiff) ? 1 : 0);
                for (int j = inner; j < rightMin; j++)
                {
                    int a = b;
                    b = currentStart;
                    currentStart = currentArray[j];
                    if (!comparer.Equals(big[j + prefix], smallToken))
                    {
                        b++;
                        int m1 = a + 1;
                        int m2 = currentStart + 1;
                        b = ((m1 <= m2) ? ((m1 <= b) ? m1 : b) : ((m2 <= b) ? m2 : b));
                    }
                    currentArray[j] = b;
                }
                
                // The cell on the diagonal that reaches the final corner is a lower bound for the
                // result; once past the threshold, stop.
                if (testWithEarlyExit && (currentArray[i + sizeDiff] > distanceThreshold))
                {
                    return EarlyRejectionEditDistance;
                }
            }

            return b;
        }

        /// <summary>
        /// Maps a distance to similarity in [0, 1]: distance 2 between lengths 8 and 10 gives (10 -
        /// 2) / 10 = 0.8.
        /// </summary>
        public static float Normalize(int distance, int firstCount, int secondCount)
        {
            if (distance == 0) { return NormalizedExactMatch; }

            //Max of 0 with a string not being found should not be possible, so we special case to exact match
            int maxLen = Math.Max(firstCount, secondCount);
            if (maxLen == 0) { return NormalizedExactMatch; }

            // Covers EarlyRejectionEditDistance too, so rejections score 0.
            if (distance >= maxLen) { return NormalizedDistinctMatch; }
            return ((float)(maxLen - distance)) / maxLen;
        }

        private static void Swap<T>(ref T first, ref T second)
        {
            T swap = first;
            first = second;
            second = swap;
        }
    }
}
