namespace BridaVel.SearchML
{
    /// <summary>
    /// Position of another range against a target range, named after the part of the target it
    /// covers (see ISmlRange.GetPosition).
    /// </summary>
    internal class PartsPosition
    {
        /// <summary>
        /// The other range lies wholly to the left of the target
        /// </summary>
        public const int LeftPart = Position.BothLeft;
        /// <summary>
        /// The other range starts to the left and ends inside the target
        /// </summary>
        public const int LeftIncluded = Position.LeftIncluded;
        /// <summary>
        /// The other range lies inside the target
        /// </summary>
        public const int Including = Position.IncludedIncluded;
        /// <summary>
        /// The other range starts inside the target and ends to its right
        /// </summary>
        public const int IncludedRight = Position.IncludedRight;
        /// <summary>
        /// The other range covers the whole target
        /// </summary>
        public const int LeftRight = Position.LeftRight;
        /// <summary>
        /// The other range lies wholly to the right of the target
        /// </summary>
        public const int RightPart = Position.BothRight;
    }
}
