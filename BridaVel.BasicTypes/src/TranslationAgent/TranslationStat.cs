namespace BridaVel.BasicTypes.TranslationAgent
{
    /// <summary>
    /// TranslationStat.
    /// </summary>
    public class TranslationStat
    {
        /// <summary>
        /// Translation.
        /// </summary>
        public string Translation { get; set; }

        /// <summary>
        /// Percent.
        /// </summary>
        public float Percent { get; set; }
    }
}
