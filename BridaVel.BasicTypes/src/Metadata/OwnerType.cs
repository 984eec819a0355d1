/*
 * Names the kinds of item a metadata definition can belong to, stored as a short.
 */
namespace BridaVel.BasicTypes.Metadata
{
    public enum OwnerType : short
    {
        TranslationMemory = 0,
        Document = 1,
        Segment = 2,
        Alignment = 3
    }
}
