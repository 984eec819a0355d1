/*
 * Keeps a list of inclusive character ranges ordered by lower bound and offers edits on them:
 * lookup by offset, merging neighbours, splitting, cutting a span out, trimming a span against
 * existing ranges, shifting, and dropping short ranges. addBound and merge re-sort after adding,
 * but the indexer setter, shift, mergeBounds and cut change ranges in place without sorting.
 * Callers must therefore keep the order themselves when they use those.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Segmentation
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    public class SegmentBounds : IEnumerable
    {
        private List<SegmentRange> mBounds;

        public SegmentBounds()
        {
            mBounds = new List<SegmentRange>();
        }

        public SegmentBounds(int capacity)
        {
            mBounds = new List<SegmentRange>(capacity);
        }

        public int count
        {
            get { return mBounds.Count; }
        }

        /// <summary>
        /// Setting through the indexer does not re-sort, so a new lower bound must keep the list in
        /// order.
        /// </summary>
        public SegmentRange this[int index]
        {
            get { return mBounds[index]; }
            set { mBounds[index] = value; }
        }

        public void addBound(int lBound, int uBound)
        {
            SegmentRange range = new SegmentRange();
            range.lowerBound = lBound;
            range.upperBound = uBound;
            mBounds.Add(range);
            // Sorting after every add keeps lower bounds ascending, so the index of any existing
            // range can change after this call.
            sort();
        }

        public int indexOf(int offset)
        {
            // Only a range starting exactly at offset matches; -1 means none does.
            return mBounds.FindIndex(bnd => bnd.lowerBound == offset);
        }

        public int rangeOf(int offset)
        {
            // Bounds are inclusive, so range 5..9 contains offsets 5 through 9; the first match
            // wins, and -1 means none.
            return mBounds.FindIndex(bnd => bnd.lowerBound <= offset && offset <= bnd.upperBound);
        }

        public int rangeOf(SegmentRange range)
        {
            // Finds the first range that fully covers the given range, not just one that overlaps
            // it.
            return mBounds.FindIndex(bnd => bnd.lowerBound <= range.lowerBound && bnd.upperBound >= range.upperBound);
        }

        public void mergeBounds(int fromIndex, int toIndex)
        {
            int lastIndex = count;
            // Does nothing when fromIndex is past the end or not below toIndex; a toIndex past the
            // end is clamped to the last range.
            if (fromIndex < lastIndex && fromIndex < toIndex)
            {
                toIndex = (toIndex >= lastIndex) ? lastIndex - 1 : toIndex;
                // Example: with [0-4],[5-9],[10-14], mergeBounds(0,2) takes [10-14], sets its
                // lower bound to 0, stores [0-14] at index 0, and removes indexes 1 and 2.
                SegmentRange range = mBounds[toIndex];
                range.lowerBound = mBounds[fromIndex].lowerBound;
                mBounds[fromIndex] = range;
                mBounds.RemoveRange(fromIndex + 1, toIndex - fromIndex);
            }
        }

        public void splitAt(int index, int leftBound, int rightBound)
        {
            if (index >= 0 && index < count)
            {
                // Example: [0-20] split with leftBound 9 and rightBound 11 becomes [0-9] and
                // [11-20]. The bounds are used as given, so any gap or overlap between them stays.
                SegmentRange range = mBounds[index];
                int oldUpperBound = range.upperBound;
                range.upperBound = leftBound;
                mBounds[index] = range;
                addBound(rightBound, oldUpperBound);
            }
        }

        public SegmentBounds clone()
        {
            SegmentBounds clonedBounds = new SegmentBounds();
            // Each range is re-added through addBound; since SegmentRange is a struct, the clone
            // shares no range values with this list.
            foreach (SegmentRange range in mBounds)
                clonedBounds.addBound(range.lowerBound, range.upperBound);
            return clonedBounds;
        }

        /// <summary>
        /// The count parameter is the shift amount, not the list size. The range at fromIndex has
        /// its lower bound moved only when incLower is set, so without it that range grows or
        /// shrinks at its end while every later range moves as a whole.
        /// </summary>
        public void shift(int fromIndex, int count, bool incLower)
        {
            if (fromIndex >= 0)
                for (var i = fromIndex; i < mBounds.Count; ++i)
                {
                    SegmentRange range = mBounds[i];
                    if (i > fromIndex || incLower)
                        range.lowerBound += count;
                    range.upperBound += count;
                    mBounds[i] = range;
                }
        }

        public void cut(int lBound, int uBound)
        {
            // The loop runs backwards so that deleteAt does not move ranges that are still to be
            // visited.
            for (var i = mBounds.Count - 1; i >= 0; --i)
            {
                SegmentRange range = mBounds[i];
                // Packs where lBound and uBound fall relative to this range into one code:
                // lBound's position in the upper bits and uBound's in the lower.
                int position = (pos(range, lBound) << 4) | pos(range, uBound);
                // The cut covers the start of the range, so the range keeps what follows uBound;
                // for example, [5-20] cut by 0..9 becomes [10-20]. Ranges wholly left or right of
                // the cut match no case and are left as they are.
                if (position == (((int)RangePosition.LEFT << 4) | (int)RangePosition.INSIDE))
                {
                    range.lowerBound = uBound + 1;
                    if (range.lowerBound > range.upperBound)
                        deleteAt(i);
                    else
                        mBounds[i] = range;
                }
                else if (position == (((int)RangePosition.LEFT << 4) | (int)RangePosition.RIGHT))
                    deleteAt(i);
                else if (position == (((int)RangePosition.INSIDE << 4) | (int)RangePosition.INSIDE))
                {
                    // The cut lies inside the range, so the range keeps its left part and its
                    // right part is added as a new range. Example: [0-20] cut by 5..9 gives [0-4]
                    // and [10-20]. If lBound equals the lower bound, the left part is empty and is
                    // deleted.
                    int oldUpperBound = range.upperBound;
                    range.upperBound = lBound - 1;
                    if (range.lowerBound > range.upperBound)
                        deleteAt(i);
                    else
                        mBounds[i] = range;

                    // No right part is added when the cut ends exactly at the range's upper bound.
                    if (uBound < oldUpperBound)
                        addBound(uBound + 1, oldUpperBound);
                }
                else if (position == (((int)RangePosition.INSIDE << 4) | (int)RangePosition.RIGHT))
                {
                    // The cut covers the end of the range, so only the part before lBound remains,
                    // or nothing when the cut starts at the lower bound.
                    range.upperBound = lBound - 1;
                    if (range.lowerBound > range.upperBound)
                        deleteAt(i);
                    else
                        mBounds[i] = range;
                }
            }
        }

        public void deleteAt(int index)
        {
            mBounds.RemoveAt(index);
        }

        /// <summary>
        /// Shrinks the span lBound..uBound so that it neither starts nor ends inside an existing
        /// range. Example: with [0-4] and [10-14], 3..12 becomes 5..9.
        /// </summary>
        public void difference(ref int lBound, ref int uBound)
        {
            for (int i = 0; i < count; ++i)
            {
                SegmentRange range = mBounds[i];
                if (pos(range, lBound) == (int)RangePosition.INSIDE)
                    lBound = range.upperBound + 1;
            }
            for (int i = count - 1; i >= 0; --i)
            {
                SegmentRange range = mBounds[i];
                if (pos(range, uBound) == (int)RangePosition.INSIDE)
                    uBound = range.lowerBound - 1;
            }

            // A span that vanishes is reported as 0..-1, an empty range whose Length is 0.
            if (lBound > uBound)
            {
                lBound = 0;
                uBound = -1;
            }
        }

        public void pack(int minLen)
        {
            for (var i = count - 1; i >= 0; --i)
            {
                SegmentRange range = mBounds[i];
                // A range is removed when upperBound minus lowerBound is below minLen, which means
                // its Length is at most minLen; with minLen 3, [3-5] of length 3 is removed and
                // [3-6] is kept.
                if (range.upperBound - range.lowerBound < minLen)
                    mBounds.RemoveAt(i);
            }
        }

        private int pos(SegmentRange bnd, int offset)
        {
            if (offset < bnd.lowerBound)
                return (int)RangePosition.LEFT;
            if (offset <= bnd.upperBound)
                return (int)RangePosition.INSIDE;
            return (int)RangePosition.RIGHT;
        }

        /// <summary>
        /// The comparer is shared across all instances and only compares lower bounds.
        /// </summary>
        private static IComparer<SegmentRange> mComparer = new SegmentRangeComparer();
        private void sort()
        {
            mBounds.Sort(mComparer);
        }

        internal void Clear()
        {
            mBounds.Clear();
        }

        /// <summary>
        /// The enumerator yields boxed copies of the ranges, so changing a yielded value does not
        /// change the list.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return mBounds.GetEnumerator();
        }

        internal static SegmentBounds merge(SegmentBounds left, SegmentBounds right, int rightDelta)
        {
            // The left ranges are copied unchanged and each right range is moved by rightDelta, so
            // right [0-3] with delta 10 becomes [10-13] before the final sort.
            SegmentBounds output = new SegmentBounds(left.count + right.count);
            output.mBounds.AddRange(left.mBounds);
            foreach (SegmentRange range in right.mBounds)
            {
                SegmentRange r;
                r.lowerBound = range.lowerBound + rightDelta;
                r.upperBound = range.upperBound + rightDelta;
                output.mBounds.Add(r);
            }

            output.sort();
            return output;
        }
    }
}
