using System.Drawing;

namespace BridaVel.BasicTypes.Translation
{
    /// <summary>
    /// HighlightRange.
    /// </summary>
    public class HighlightRange
    {
        /// <summary>
        /// Offset.
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// Length.
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// Color.
        /// </summary>
        public Color Color { get; set; }
    }
}
