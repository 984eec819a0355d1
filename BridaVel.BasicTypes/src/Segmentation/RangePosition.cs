namespace BridaVel.BasicTypes.Segmentation
{
    /// <summary>
    /// Where an offset lies against a range; SegmentBounds packs two of these into nibbles.
    /// </summary>
    public enum RangePosition
    {
        LEFT = 0,
        INSIDE = 1,
        RIGHT = 2
    }
}
