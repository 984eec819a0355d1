namespace BridaVel.BasicTypes.Translation
{
    /// <summary>
    /// TranslatedTerm.
    /// </summary>
    public class TranslatedTerm
    {
        /// <summary>
        /// Source.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Translation.
        /// </summary>
        public string Translation { get; set; }
    }
}
