using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BridaVel.Utilities.CSharp.Common.Ranges
{
    /// <summary>
    /// Contains sorted non-intersecting set of IntRanges.
    /// </summary>
    public class IntRangeSet : IEnumerable<IntRange>
    {
        /// <summary>
        /// Kept sorted by Start, with no two ranges intersecting; every operation returns a new set
        /// and leaves this array unchanged.
        /// </summary>
        IntRange[] mRangeSet;

        /// <summary>
        /// Creates new instance of IntRangeSet class that embodies empty set of int ranges.
        /// </summary>
        public IntRangeSet()
            : base()
        {
            mRangeSet = new IntRange[0];
        }

        /// <summary>
        /// Creates new instance of IntRangeSet class that contains to a single IntRange
        /// </summary>
        /// <param name="start"></param>
        /// <param name="length"></param>
        public IntRangeSet(int start, int length)
        {
            mRangeSet = new IntRange[1];
            mRangeSet[0] = new IntRange(start, length);
        }

        /// <summary>
        /// Creates new instance of IntRangeSet class that contains to a single IntRange
        /// </summary>
        /// <param name="range"></param>
        public IntRangeSet(IntRange range)
        {
            mRangeSet = new IntRange[1];
            mRangeSet[0] = range;
        }

        /// <summary>
        /// Creates new IntRangeSet instance that copies the ranges from another IntRangeSet
        /// </summary>
        /// <param name="rangeSet"></param>
        public IntRangeSet(IntRangeSet rangeSet)
        {
            // Copies the array so the new set shares no storage with the source.
            mRangeSet = rangeSet.mRangeSet.ToArray();
        }

        /// <summary>
        /// Creates new IntRangeSet that presents a set of ranges in the specified list.
        /// Assumes that the ranges in the list are valid, that is they are sorted and do 
        /// not contain any intersections.
        /// </summary>
        /// <param name="list"></param>
        internal IntRangeSet(List<IntRange> list)
        {
            // The list is not checked, so the caller must keep the sorted, non-intersecting rule.
            mRangeSet = list.ToArray();
        }

        /// <summary>
        /// Gets the IntRange at the specifed index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IntRange this[int index]
        {
            get { return mRangeSet[index]; }
        }

        /// <summary>
        /// Gets number of ranges in this IntRangeSet.
        /// </summary>
        public int Count
        {
            get { return mRangeSet.Length; }
        }

        /// <summary>
        /// Indicates whether this IntRangeSet intersects with given range.
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public bool IntersectsWithRange(IntRange range)
        {
            return mRangeSet.Any(r => r.IntersectsWithRange(range));
        }

        /// <summary>
        /// Combines a set of ranges with a new range produces a resulting set of ranges.
        /// if the new range is union of two or more existing ranges, they are converted into
        /// a single range that is union of the ranges.
        /// </summary>
        /// <param name="start">Start position of the new range</param>
        /// <param name="length">Length of the new range.</param>
        public IntRangeSet UniteRange(int start, int length)
        {
            return UniteRange(new IntRange(start, length));
        }

        /// <summary>
        /// An empty range goes through and is ignored by the builder, giving an equal copy of this
        /// set.
        /// </summary>
        public IntRangeSet UniteRange(IntRange range)
        {
            return UniteRangeSet(new IntRangeSet(range));
        }

        public IntRangeSet UniteRangeSet(IntRangeSet rangeSet)
        {
            // With one side empty the result is just a copy of the other, and no merging is
            // needed.
            if (Count == 0) return new IntRangeSet(rangeSet);
            if (rangeSet.Count == 0) return new IntRangeSet(this);

            var builder = new IntRangeSetBuilder(this);

            // Each insert merges any overlapping ranges, so the result keeps the set rule whatever
            // order rangeSet comes in.
            foreach (IntRange range in rangeSet) builder.Insert(range);

            return builder.ToIntRangeSet();
        }

        /// <summary>
        /// Intersects the ranges in this IntRangeSet  with the given range.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="length"></param>
        /// <returns>Instance of IntRangeSet that represents the intersection of the ranges in this instance of IntRangeSet with the given range.</returns>
        public IntRangeSet IntersectRange(int start, int length)
        {
            return IntersectRange(new IntRange(start, length));
        }

        public IntRangeSet IntersectRange(IntRange range)
        {
            // An empty set or an empty range gives an empty intersection.
            if (Count == 0 || range.IsEmpty) return new IntRangeSet();

            List<IntRange> ranges = new List<IntRange>(mRangeSet);
            int indx = 0;
            while (indx < ranges.Count)
            {
                // Ranges that miss the given range are removed; the survivors keep their order, so
                // the result stays sorted.
                if (ranges[indx].IntersectsWithRange(range))
                {
                    ranges[indx] = ranges[indx].IntersectRange(range);
                    indx++;
                }
                else ranges.RemoveAt(indx);
            }

            return new IntRangeSet(ranges);
        }


        /// <summary>
        /// Removes given range from all the ranges included in this instance of IntRangeSet.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="length"></param>
        /// <returns>New instance of IntRangeSet with all the ranges included in given range removed from. This instance is not changed in process.</returns>
        public IntRangeSet ExcludeRange(int start, int length)
        {
            return ExcludeRange(new IntRange(start, length));
        }

        public IntRangeSet ExcludeRange(IntRange range)
        {
            // Each subrange is cut on its own, so a range crossing several members trims each one;
            // the output stays sorted because each piece stays within its source subrange.
            List<IntRange> ranges = new List<IntRange>(Count);
            foreach (IntRange subrange in mRangeSet)
            {
                IntRangeSet newSubsetOfRanges = subrange.ExcludeRange(range);
                if (newSubsetOfRanges.Count > 0) ranges.AddRange(newSubsetOfRanges);
            }
            return new IntRangeSet(ranges);
        }

        public IEnumerator<IntRange> GetEnumerator()
        {
            foreach (IntRange range in mRangeSet) yield return range;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            foreach (IntRange range in mRangeSet) strBuilder.Append(range.ToString());
            return strBuilder.ToString();
        }
    }
}
