/*
 * An inclusive start and end offset pair, with a Length derived from them and a shift that moves
 * both ends by the same amount.
 */
using System;
using System.Diagnostics;

namespace BridaVel.BasicTypes.Segmentation
{
    [Serializable]
    [DebuggerDisplay("Start = {lowerBound}, Length = {Length}")]
    public struct SegmentRange
    {
        public int lowerBound;
        public int upperBound;

        public int Length
        {
            // Both ends are inclusive, so lowerBound 5 and upperBound 7 give a Length of 3;
            // upperBound one below lowerBound means empty.
            get { return upperBound - lowerBound + 1; }
            // Setting Length keeps the lower bound fixed; lowerBound 5 with Length 3 sets
            // upperBound to 7.
            set { upperBound = lowerBound + value - 1; }
        }

        public SegmentRange Clone()
        {
            return (SegmentRange)(MemberwiseClone());
        }

        public void Shift(int delta)
        {
            lowerBound += delta;
            upperBound += delta;
        }
    }
}
