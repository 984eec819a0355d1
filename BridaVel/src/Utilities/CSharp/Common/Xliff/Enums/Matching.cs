/*
 * Lists the ways text can be matched: exact, ignoring case, whole word or regular expression.
 */
namespace BridaVel.Utilities.CSharp.Common.Xliff.Enums
{
    public enum Matching
    {
        exact,
        caseInsensitive,
        wholeWord,
        regex
    }
}
