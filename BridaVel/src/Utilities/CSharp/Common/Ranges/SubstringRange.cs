/*
 * Holds a mutable start index and length pair, both settable, with no validation.
 */
namespace BridaVel.Utilities.CSharp.Common.Ranges
{
    public class SubstringRange
    {
        public int StartIndex { get; set; }
        public int Length { get; set; }

        public SubstringRange(int startIndex, int length)
        {
            StartIndex = startIndex;
            Length = length;
        }
    }
}
