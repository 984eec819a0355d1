namespace BridaVel.SearchML
{
    /// <summary>
    /// Represents position, i.e. left, right, inside
    /// </summary>
    internal class Position
    {
        /// <summary>
        /// Position to the left (directly non-overlapped)
        /// </summary>
        public const int Left = 0;
        /// <summary>
        /// Position inside (directly overlapped)
        /// </summary>
        public const int Included = 1;
        /// <summary>
        /// Position to the right (directly non-overlapped)
        /// </summary>
        public const int Right = 2;

        /// <summary>
        /// Both borders (first and last point) are on the left side 
        /// </summary>
        public const int BothLeft = Left + (Left << 4);
        /// <summary>
        /// First point is on the left side, last point is included (inside)
        /// </summary>
        public const int LeftIncluded = Left + (Included << 4);
        /// <summary>
        /// First point is on the left side, last point is on the right side
        /// </summary>
        public const int LeftRight = Left + (Right << 4);

        /// <summary>
        /// Both borders (first and last point) are included (inside)
        /// </summary>
        public const int IncludedIncluded = Included + (Included << 4);
        /// <summary>
        /// First point is included (inside), last point is on the right side
        /// </summary>
        public const int IncludedRight = Included + (Right << 4);
        /// <summary>
        /// Both borders (first and last point) are on the right side
        /// </summary>
        public const int BothRight = Right + (Right << 4);
    }
}
