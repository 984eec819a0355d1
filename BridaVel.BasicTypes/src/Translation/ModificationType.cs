/*
 * Two enums: the kind of change made to text, and how much of it got translated.
 */
namespace BridaVel.BasicTypes.Translation
{
    public enum ModificationType
    {
        NoChanges = 0,

        FullTranslation = 1,

        PartialTranslation = 2,

        Coloring = 3,
    }

    /// <summary>
    /// FullTranslation is 0 here but 1 in ModificationType, so casting between them mixes meanings.
    /// </summary>
    public enum TranslationState
    {
        FullTranslation = 0,

        PartialTranslation = 1,

        NoTranslation = 2
    }
}
