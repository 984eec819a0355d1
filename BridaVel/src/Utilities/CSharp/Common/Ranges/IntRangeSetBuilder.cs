using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BridaVel.Utilities.CSharp.Common.Ranges
{
    /// <summary>
    /// Allows full adjustment of ranges in range set with insertion and removal of new ranges.
    /// </summary>
    public class IntRangeSetBuilder : IEnumerable<IntRange>
    {
        /// <summary>
        /// Kept sorted by Start with no intersecting ranges as long as only Insert adds ranges; the
        /// constructor taking a collection does not check this.
        /// </summary>
        private List<IntRange> mRangeList;

        /// <summary>
        /// Creates new, empty instance of the IntRangeSetBuilder.
        /// </summary>
        public IntRangeSetBuilder()
        {
            mRangeList = new List<IntRange>();
        }

        /// <summary>
        /// Creates new, empty instance of the IntRangeSetBuilder with specified capacity.
        /// </summary>
        public IntRangeSetBuilder(int capacity)
        {
            mRangeList = new List<IntRange>(capacity);
        }

        /// <summary>
        /// Creates new instance of the IntRangeSetBuilder that is initialized with the ranges 
        /// from the specified collection.
        /// </summary>
        public IntRangeSetBuilder(IEnumerable<IntRange> ranges)
        {
            mRangeList = new List<IntRange>(ranges);
        }

        /// <summary>
        /// Gets the number of ranges in this IntRangeSetBuilder.
        /// </summary>
        public int Count
        {
            get { return mRangeList.Count; }
        }

        /// <summary>
        /// Returns the IntRange instance at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IntRange this[int index]
        {
            get { return mRangeList[index]; }
        }

        /// <summary>
        /// Builds IntRangeSet from this IntRangeSetBuilder.
        /// </summary>
        /// <returns></returns>
        public IntRangeSet ToIntRangeSet()
        {
            return new IntRangeSet(mRangeList);
        }

        /// <summary>
        /// Inserts new range into built IntRangeSet under construction.
        /// If the range is disjunct with existing ranges, it gets simply inserted to proper position
        /// based on its and other ranges' start index.
        /// If the range is partly or fully merges with any of the existing ranges, the touching block 
        /// of ranges will be united with the incoming range.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="length"></param>
        public int Insert(int start, int length)
        {
            return Insert(new IntRange(start, length));
        }

        /// <summary>
        /// Inserts new range into built IntRangeSet under construction.
        /// If the range is disjunct with existing ranges, it gets simply inserted to proper position
        /// based on its and other ranges' start index.
        /// If the range is partly or fully merges with any of the existing ranges, the touching block 
        /// of ranges will be united with the incoming range.
        /// </summary>
        /// <param name="range"></param>
        public int Insert(IntRange range)
        {
            // Empty ranges are ignored, and 0 is returned whatever position the list has.
            if (range.IsEmpty) return 0;
            if (mRangeList.Count == 0)
            {
                mRangeList.Add(range);
                return 0;
            }

            int index = 0;
            while (index < mRangeList.Count)
            {
                IntRange.RANGE_POSITION rangePostion = range.GetRangePosition(mRangeList[index]);
                if (rangePostion == IntRange.RANGE_POSITION.FIRST_RANGE_GOES_BEFORE_SECOND_RANGE)
                {
                    mRangeList.Insert(index, range);
                    break;
                }
                else if (rangePostion == IntRange.RANGE_POSITION.FIRST_RANGE_INTERSECTS_SECOND_RANGE)
                {
                    // The incoming range grows to include the overlapping member, which is then
                    // removed so the loop can check the next member against the larger range.
                    // Example: inserting [4,12) into [0,5),[8,10),[11,20) merges everything into
                    // [0,20).
                    range = range.UniteRange(mRangeList[index]);

                    mRangeList.RemoveAt(index);
                    // The same index now holds the next member, which may overlap the grown range
                    // as well.
                    if (index < mRangeList.Count) continue;

                    // The merged range was past the last member, so it goes at the end.
                    mRangeList.Insert(index, range);
                    break;
                }
                else if (index == mRangeList.Count - 1)
                {
                    // The range comes after every member, so it is appended.
                    mRangeList.Add(range);
                    index++;
                    break;
                }
                else index++;
            }

            // This is the position where the range, or the merged range, now sits.
            return index;
        }

        /// <summary>
        /// Removes a range from the list of ranges in this IntRangeSetBuilder.
        /// </summary>
        /// <param name="index"></param>
        public void Remove(int index)
        {
            // Works by position, so the caller needs an index from the indexer or from Insert.
            mRangeList.RemoveAt(index);
        }

        public IEnumerator<IntRange> GetEnumerator()
        {
            return mRangeList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return ToIntRangeSet().ToString();
        }
    }
}
