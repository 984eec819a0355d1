using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTrans.TerminologyProvider.Services
{
    /// <summary>
    /// A search hit that also names the termbase it came from.
    /// </summary>
    public class SearchResultWithTermbaseName : ISearchResult
    {
        public int Id { get; set; }
        public ILanguage Language { get; set; }
        public int Score { get; set; }
        public string Text { get; set; }
        public string TermbaseName { get; set; }
    }

    /// <summary>
    /// A search hit with its positions in the searched text and its termbase name.
    /// </summary>
    public class SearchMarkupResultWithTermbaseName : SearchResultWithTermbaseName, ISearchMarkupResult
    {
        public IList<IMarkupPosition> Positions { get; set; }
    }
}
