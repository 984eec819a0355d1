/*
 * Creates a segment aligner for a model name and a language pair.
 */
namespace BridaVel.Services.TextBase.PhraseAligner
{
    public interface ISegmentAlignerFactory
    {
        ISegmentAligner Create(string modelName, string srcLang, string trgLang);
    }
}
