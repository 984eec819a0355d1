using BridaVel.BasicTypes.Search;
using BridaVel.Services.TextBase.Search.Contracts;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using SearchResult = Garletor.LanguagePlatform.TranslationMemory.SearchResult;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    /// <summary>
    /// The searchResult parameter is the BridaVel type, written in full, and the return type is
    /// the desktop tool's result.
    /// </summary>
    public interface ITranslationResultsService
    {
        SearchResult CreateSearchResult(SearchSettings settings, Segment sourceSegment,
            BridaVel.BasicTypes.Search.SearchResult searchResult);
        SearchResult CreateConcordanceSearchResult(SearchSettings settings, Segment searchSegment, TermHit searchResultSegment);
    }
}
