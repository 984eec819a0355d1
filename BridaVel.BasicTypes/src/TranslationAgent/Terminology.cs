namespace BridaVel.BasicTypes.TranslationAgent
{
    /// <summary>
    /// Terminology.
    /// </summary>
    public class Terminology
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
