/*
 * Translates a list of terms into per-segment analysis results.
 */
using System.Collections.Generic;
using BridaVel.BasicTypes.Search;

namespace BridaVel.BasicTypes.Translation
{
    public interface ITerminologyTranslator
    {
        IList<AnalyzeSegmentResult> Translate(IList<string> terms);
    }
}
