/*
 * Searches translation memories for a text, returning either paragraph results or concordance hits
 * limited to a maximum count.
 */
using System.Collections.Generic;
using BridaVel.BasicTypes.Search;
using BridaVel.Services.TextBase.Search.Contracts;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface ITranslationService
    {
        ParagraphResults SearchInTMs(string text);

        IList<TermHit> ConcordanceSearchTMs(string text, int maxResults);
    }
}
