/*
 * Contract that aligns a segment within a sentence pair and reports a word span.
 */
namespace BridaVel.Services.TextBase.PhraseAligner
{
    public interface ISegmentAligner
    {        
        string align(string segment, string srcSent, string trgSent, out int startWord, out int wordCount);
    }
}
