/*
 * Orders ranges by lower bound alone, so two ranges with the same start compare as equal whatever
 * their ends are.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Segmentation
{
    [ClassInterface(ClassInterfaceType.None)]
    internal class SegmentRangeComparer : IComparer<SegmentRange>
    {
        public int Compare(SegmentRange x, SegmentRange y)
        {
            return x.lowerBound - y.lowerBound;
        }
    }
}
