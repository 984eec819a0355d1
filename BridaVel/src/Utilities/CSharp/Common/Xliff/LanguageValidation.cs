/*
 * Holds whether to check languages, and the source and target values used.
 */
namespace BridaVel.Utilities.CSharp.Common.Xliff
{
    public class LanguageValidation
    {
        public bool Validate { get; set; }
        public string Source { get; set; }
        public string Target { get; set; }
    }
}
