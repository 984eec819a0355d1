/*
 * Summarizes a paragraph's per-sentence replacements into two flags and one overall translation
 * state. Sentences and HighlightRanges start as empty lists and can only be reassigned inside the
 * class, so callers fill them in place. ContainsModifications and TranslationState are recomputed
 * from Sentences on every read. TranslationState checks FullyTranslated before
 * PartiallyTranslated.
 */
using BridaVel.BasicTypes.Metadata;
using BridaVel.BasicTypes.Search;
using BridaVel.BasicTypes.Segmentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Translation
{
    /// <summary>
    /// ParagraphReplacement.
    /// Keeps tracks of sentences replacement within a document paragraph
    /// </summary>
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    public class ParagraphReplacement
    {
        /// <summary>
        /// Constructor        
        /// </summary>
        public ParagraphReplacement()
        {
            Sentences = new List<SentenceReplacement>();
            HighlightRanges = new List<HighlightRange>();
        }

        /// <summary>
        /// Source
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Translation
        /// </summary>
        public string Translation { get; set; }

        /// <summary>
        /// List of replaced sentences
        /// </summary>
        public List<SentenceReplacement> Sentences { get; private set; }

        /// <summary>
        /// Highlight ranges
        /// </summary>
        public List<HighlightRange> HighlightRanges { get; private set; }

        /// <summary>
        ///     ContainsModifications
        /// </summary>
        public bool ContainsModifications
        {
            get
            {
                // True as soon as one sentence has an Action other than NoChanges; an empty list
                // gives false.
                return Sentences.Any(s => s.Action != ModificationType.NoChanges);
            }
        }

        private bool FullyTranslated
        {
            get
            {
                // All returns true for an empty list, so a paragraph with no sentences counts as
                // fully translated. One fuzzy sentence makes this false even when its Action is
                // FullTranslation.
                return Sentences.All(s => s.Action == ModificationType.FullTranslation && !IsFuzzy(s));
            }
        }

        private static bool IsFuzzy(SentenceReplacement s)
        {
            // A sentence is fuzzy only when it carries at least one fuzzy action; a null
            // collection counts as not fuzzy.
            return s.fuzzyActions != null && s.fuzzyActions.Count > 0;
        }

        private bool PartiallyTranslated
        {
            get
            {
                return Sentences.Any(s => s.Action == ModificationType.PartialTranslation || IsFuzzy(s));
            }
        }

        /// <summary>
        /// Gets translation state
        /// </summary>
        public TranslationState TranslationState
        {
            get
            {
                // Order matters: FullTranslation sentences with one fuzzy among them fail this
                // test, then pass PartiallyTranslated and yield PartialTranslation.
                if (FullyTranslated)
                {
                    return TranslationState.FullTranslation;
                }
                else if (PartiallyTranslated)
                {
                    return TranslationState.PartialTranslation;
                }
                else return TranslationState.NoTranslation;
            }
        }
    }
}
