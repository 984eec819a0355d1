using System;

namespace BridaVel.Utilities.CSharp.Common.Ranges
{
    /// <summary>
    /// Contains structure implementing common integer range operations.
    /// </summary>
    public struct IntRange : IEquatable<IntRange>
    {
        /// <summary>
        /// Enumeration type defining relations between two ranges.
        /// </summary>
        public enum RANGE_POSITION { FIRST_RANGE_INTERSECTS_SECOND_RANGE, FIRST_RANGE_GOES_BEFORE_SECOND_RANGE, FIRST_RANGE_GOES_AFTER_SECOND_RANGE };

        /// <summary>
        /// Ranges are half-open: Start is included and End is excluded, so [3,7) covers 3, 4, 5 and
        /// 6 and has length 4.
        /// </summary>
        private int mStart, mEnd;

        /// <summary>
        /// Creates new integer range with given start and length.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="length"></param>
        public IntRange(int start, int length)
        {
            mStart = start;
            // End is computed before the length check, so start plus length can wrap past
            // int.MaxValue without an exception.
            mEnd = start + length;

            // Only negative lengths are refused; zero gives an empty range that IsEmpty reports
            // and most operations ignore.
            if (length < 0) throw new Exception("Range length cannot be negative!");
        }

        /// <summary>
        /// Creates new instance of range copying start and end from specified instance.
        /// </summary>
        /// <param name="range"></param>
        public IntRange(IntRange range)
        {
            mStart = range.mStart;
            mEnd = range.mEnd;
        }

        /// <summary>
        /// Returned by IntersectRange when there is no overlap, so a caller sees [0,0) rather than
        /// a range placed where the operands were.
        /// </summary>
        private static readonly IntRange Empty = new IntRange(0, 0);

        /// <summary>
        /// Gets start of the range.
        /// </summary>
        public int Start
        {
            get { return mStart; }
        }

        /// <summary>
        /// Gets end of the range.
        /// </summary>
        public int End
        {
            get { return mEnd; }
        }

        /// <summary>
        /// Gets length of the range.
        /// </summary>
        public int Length
        {
            get { return End - Start; }
        }

        /// <summary>
        /// Indicates whether this range is empty (length is 0).
        /// </summary>
        public bool IsEmpty
        {
            get { return Length == 0; }
        }

        /// <summary>
        /// Indicates whether this range intersects with given range.
        /// </summary>
        /// <param name="range">Range to test against.</param>
        /// <returns></returns>
        public bool IntersectsWithRange(IntRange range)
        {
            // An empty range never intersects anything, even when its start lies inside the other
            // range.
            if (range.IsEmpty || IsEmpty) return false;

            // The four tests cover either start or either end falling inside the other range,
            // which with half-open bounds means [2,5) and [5,8) do not intersect.
            return (range.Start >= Start && range.Start < End) ||
                    (range.End > Start && range.End <= End) ||
                    (Start >= range.Start && Start < range.End) ||
                    (End > range.Start && End <= range.End);
        }

        /// <summary>
        /// Calculates relation between this range and specified range.
        /// </summary>
        /// <param name="secondRange"></param>
        /// <returns></returns>
        public RANGE_POSITION GetRangePosition(IntRange secondRange)
        {
            if (IntersectsWithRange(secondRange)) return IntRange.RANGE_POSITION.FIRST_RANGE_INTERSECTS_SECOND_RANGE;
            // Reached only when the ranges do not intersect, so comparing starts is enough to
            // order them.
            if (Start < secondRange.Start) return IntRange.RANGE_POSITION.FIRST_RANGE_GOES_BEFORE_SECOND_RANGE;
            return IntRange.RANGE_POSITION.FIRST_RANGE_GOES_AFTER_SECOND_RANGE;
        }

        /// <summary>
        /// Creates union of this range and another integer range.
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        internal IntRange UniteRange(IntRange range)
        {
            // An empty operand is dropped rather than merged, so its start never stretches the
            // result.
            if (IsEmpty) return new IntRange(range);
            if (range.IsEmpty) return new IntRange(this);

            // Only overlapping ranges are united; adjacent ranges such as [2,5) and [5,8) do not
            // intersect and throw here.
            if (IntersectsWithRange(range))
            {
                int begin = Math.Min(Start, range.Start);
                int end = Math.Max(End, range.End);
                // Example: [2,6) united with [4,9) gives begin 2 and end 9, that is [2,9).
                return new IntRange(begin, end - begin);
            }
            else throw new Exception("Union operation can be done only on ranges that intersect");
        }

        /// <summary>
        /// Creates intersection of this range and another integer range.
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        internal IntRange IntersectRange(IntRange range)
        {
            if (IsEmpty || range.IsEmpty || !IntersectsWithRange(range)) return Empty;

            int begin = Math.Max(Start, range.Start);
            int end = Math.Min(End, range.End);
            // Example: [2,6) intersected with [4,9) gives [4,6).
            return new IntRange(begin, end - begin);
        }

        /// <summary>
        /// Excludes a sub range of this instance from this instance.
        /// </summary>
        internal IntRangeSet ExcludeRange(IntRange range)
        {
            // No overlap, or an empty range on either side, leaves this range whole.
            if (!IntersectsWithRange(range)) return new IntRangeSet(this);

            // Exclusion of range including this range leaves empty result
            if (range.Start <= Start && range.End >= End) return new IntRangeSet();

            // Exclusion of range included in this range leaves two smaller ranges
            if (range.Start > Start && range.End < End) return new IntRangeSet(new System.Collections.Generic.List<IntRange>(2)
                                                        { new IntRange(Start, range.Start - Start), new IntRange(range.End, End - range.End) });

            // Exclusion of range that intersects at the beginning of this range retains only the part of this range after the end of the excluded range
            if (range.Start <= Start) return new IntRangeSet(new IntRange(range.End, End - range.End));

            // Exclusion of range that intersects at the end of this range
            return new IntRangeSet(new IntRange(Start, range.Start - Start));
        }

        /// <summary>
        /// Returns true if this IntRange is equal to 
        /// an object that is passed as a parameter.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            if (obj == null || !(obj is IntRange)) return false;
            return Equals((IntRange)obj);    // calls the IEquatable version in fact
        }

        public bool Equals(IntRange other)
        {
            return Start == other.Start && End == other.End; 
        }


        public static bool operator ==(IntRange r1, IntRange r2)
        {
            return r1.Equals(r2);
        }

        public static bool operator !=(IntRange r1, IntRange r2)
        {
            return !r1.Equals(r2);
        }


        public override int GetHashCode()
        {
            // Overflow is fine, just wrap
            unchecked
            {
                int hash = 23;
                // Start and End are mixed with different weights, so [1,2) and [2,1)-style swaps
                // hash apart.
                hash = hash * 31 + Start;
                hash = hash * 31 + End;
                return hash;
            }
        }

        public override string ToString()
        {
            // Printed in half-open notation to match the range semantics.
            return string.Format("[{0},{1})", mStart, mEnd);
        }
    }
}
