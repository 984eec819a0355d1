namespace BridaVel.BasicTypes.TranslationAgent
{
    /// <summary>
    /// ProcessMode.
    /// </summary>
    public enum ProcessMode
    {
        /// <summary>
        /// Free.
        /// </summary>
        Free = 0,

        /// <summary>
        /// Interactive.
        /// </summary>
        Interactive = 1,

        /// <summary>
        /// Auto.
        /// </summary>
        Auto = 2
    }

}
