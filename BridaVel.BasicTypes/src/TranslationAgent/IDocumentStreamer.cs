using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using BridaVel.BasicTypes.Segmentation;
using BridaVel.BasicTypes.Translation;

namespace BridaVel.BasicTypes.TranslationAgent
{
    /// <summary>
    /// Interactive document host; paragraph moves are asynchronous.
    /// </summary>
    public interface IDocumentStreamer
    {
        /// <summary>
        /// Blocks the translation.
        /// </summary>
        /// <param name="fromSelection">Indicates if the document's selected text should be translated</param>
        /// <remarks>
        /// Copes with documents that do not support translation in background thread or
        /// are not able to process too many events / quick changes.
        /// </remarks>
        void BeginTranslation(bool fromSelection);

        string GetDocumentName();

        /// <summary>
        /// Check CanGoNextParagraph before NextParagraph, and CanMoveToParagraph before
        /// MoveToParagraph.
        /// </summary>
        bool CanGoNextParagraph();
        Task<object> NextParagraph();
        bool CanMoveToParagraph(object id);
        Task<bool> MoveToParagraph(object id);

        ITranslationAgentCommands TranslationAgentCallback { set; get; }

        /// <summary>
        /// The paragraph ID is opaque and is passed back to MoveToParagraph and Navigate.
        /// </summary>
        object GetCurrentParagraphId();
        string GetCurrentParagraphText();
        string GetPreviousParagraphText();
        string GetNextParagraphText();

        void SegmentCurrentParagraph(IEnumerable<SegmentRange> ranges);
        /// <summary>
        /// The index picks a sentence among the ranges given to SegmentCurrentParagraph.
        /// </summary>
        void SelectSentence(int index, int offset, int length);
        void ReplaceSentence(int index, string translation, SentenceReplacement details);
        void ReplaceParagraph(ParagraphReplacement replacement);
        void SuggestParagraphTranslation(ParagraphReplacement replacement);
        void HighlightSegment(int offset, int length, Color color, bool foreground);
        void InsertTranslation(string translation);
        void SynchronizeTerminology(IEnumerable<Terminology> terms);
        void ProcessError(Exception ex);
    }
}
