using System.Collections.Generic;
using BridaVel.BasicTypes.Search;

namespace BridaVel.BasicTypes.TranslationAgent
{
    /// <summary>
    /// The agent's backend for search, alignment confirmation and term storage.
    /// </summary>
    public interface ITranslationService
    {
        ParagraphResults Search(SearchContext context);

        string TranslateNumbers(string text);

        ResultContext GetResultContext(SearchResult result);

        /// <summary>
        /// Confirms the alignment.
        /// </summary>
        /// <param name="textBaseResult">The textbase result to be aligned.</param>
        bool ConfirmAlignment(TextBaseResult textBaseResult);

        /// <summary>
        /// Call CanAddTerm before AddTerm; AddTerm returns whether the term was added.
        /// </summary>
        bool CanAddTerm(string sourceTerm, string targetTerm);

        /// <summary>
        /// Adds the term.
        /// </summary>
        /// <param name="sourceTerm">The source term.</param>
        /// <param name="targetTerm">The target term.</param>
        bool AddTerm(string sourceTerm, string targetTerm, string sourceDocument, string targetDocument,
                     string sourceContext, string targetContext);

        /// <summary>
        /// Determines whether the supplied result's alignment can be confirmed.
        /// </summary>
        /// <param name="textBaseResult">The text base result.</param>
        /// <returns>
        ///   <c>true</c> if this instance can confirm alignment; otherwise, <c>false</c>.
        /// </returns>
        bool CanConfirmAlignment(TextBaseResult textBaseResult);

        /// <summary>
        /// Gets the term base result metadata.
        /// </summary>
        List<FieldValue> GetTermBaseResultMetadata(TermBaseResult result);

        /// <summary>
        /// Gets the word aligned translations of a given text base segment.
        /// </summary>
        /// <param name="textBaseId">The text base id.</param>
        /// <param name="segment">The segment.</param>
        List<TranslationStat> GetWordAlignTranslations(int textBaseId, string segment);
    }
}
