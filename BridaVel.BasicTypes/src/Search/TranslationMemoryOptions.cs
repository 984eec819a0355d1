/*
 * Translation memory search settings: the base options plus exclusion rules, result limits, a
 * fuzzy factor, penalties for several kinds of mismatch, a context bonus, filters and memory ids.
 * An Equals method compares most of these settings.
 */
using System;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Search
{
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class TranslationMemoryOptions : BaseOptions
    {
        /// <summary>
        /// Most penalties and the bonus start at 1, maxFullMatches at 5 and minNonExcludedWords at
        /// 2. strictPunctuationPenalty stays at 0, and among the flags declared here only
        /// wordBasedFuzzyPositions starts true.
        /// </summary>
        public TranslationMemoryOptions()
            : base()
        {
            unconfirmedPenalty = 1;
            minNonExcludedWords = 2;
            maxFullMatches = 5;
            fuzzyFactor = 1;
            wordBasedFuzzyPositions = true;
            formattingPenalty = 1;
            placeablesPenalty = 1;
            reverseTranslationPenalty = 1;
            indirectTranslationPenalty = 1;
            nonmatchingTagPenalty = 1;
            inContextMatchBonus = 1;
            caseSensitivePenalty = 1;
            ids = null;
        }

        /// <summary>
        /// Adds the listed numeric and flag fields to the base comparison, compares filters
        /// ordinally and case-sensitively, and applies matchIds to ids. currentTm, currentTmPath,
        /// currentDocument and retriveMetadata are not compared, so options that differ only in
        /// those count as equal. Float settings must be exactly equal.
        /// </summary>
        public bool Equals(TranslationMemoryOptions other)
        {
            if (other == this)
                return true;

            if (!Equal(other))
                return false;

            if (minNonExcludedWords != other.minNonExcludedWords ||
                searchFromLastDoc != other.searchFromLastDoc ||
                strictPunctuationPenalty != other.strictPunctuationPenalty ||
                unconfirmedPenalty != other.unconfirmedPenalty ||
                useExcludeList != other.useExcludeList ||
                maxFullMatches != other.maxFullMatches ||
                fuzzyFactor != other.fuzzyFactor ||
                formattingPenalty != other.formattingPenalty ||
                placeablesPenalty != other.placeablesPenalty ||
                reverseTranslationPenalty != other.reverseTranslationPenalty ||
                indirectTranslationPenalty != other.indirectTranslationPenalty ||
                nonmatchingTagPenalty != other.nonmatchingTagPenalty ||
                inContextMatchBonus != other.inContextMatchBonus || 
                wordBasedFuzzyPositions != other.wordBasedFuzzyPositions ||
                caseSensitivePenalty != other.caseSensitivePenalty)
                return false;

            if (!String.Equals(filters, other.filters))
                return false;

            return SearchOptionUtils.matchIds(ids, other.ids);
        }

        #region Properties
        public int minNonExcludedWords {get;set;}
        public bool searchFromLastDoc {get; set;}
        public int currentTm {get; set;}
        public string currentTmPath {get; set;}
        public int currentDocument {get; set; }
        public float unconfirmedPenalty {get; set;}
        public bool useExcludeList {get; set;}
        public bool retriveMetadata { get; set; }
        public int[] ids {get; set;}
        public string filters {get; set;}
        public int maxFullMatches {get;set;}
        public float fuzzyFactor {get;set;}
        public float formattingPenalty {get;set;}
        public float placeablesPenalty {get;set;}
        public float reverseTranslationPenalty {get;set;}
        public float indirectTranslationPenalty {get;set;}
        public float nonmatchingTagPenalty {get;set;}
        public float strictPunctuationPenalty {get;set;}
        public float inContextMatchBonus { get; set; }
        public bool wordBasedFuzzyPositions { get; set; }
        public float caseSensitivePenalty { get; set; }

        #endregion
    }
}
