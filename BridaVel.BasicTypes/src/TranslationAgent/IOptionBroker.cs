/*
 * User options read by the translation view: pane layout, source and target fonts, result and
 * fuzzy-difference colors, and switches for skipping, automatic processing, number translation,
 * alignment confirmation and terminology.
 */
using BridaVel.BasicTypes.Search;
using System;
using System.Drawing;

namespace BridaVel.BasicTypes.TranslationAgent
{
    public interface IOptionBroker
    {
        bool DetailsOnTop { get; set; }

        double TerminologyWidthPercent { get; set; }
        double DetailsHeightPercent { get; set; }

        String SourceFontFamily { get; }
        double SourceFontSize { get; }
        String TargetFontFamily { get; }
        double TargetFontSize { get; }

        bool SkipSentencesWithoutTranslation { get; }

        AutoProcessOptions AutoProcessOptions { get; }

        bool TranslateNumbers { get; }

        bool AutoConfirmAlignmentOnReplace { get; }

        /// <summary>
        /// The color depends on the given search result.
        /// </summary>
        Color GetResultColor(SearchResult result);
        Color FuzzyInsertColor { get; }
        Color FuzzyDeleteColor { get; }

        /// <summary>
        /// Takes a UDF definition ID and says whether values of that definition are shown.
        /// </summary>
        bool IsMetadataDisplayable(int definitionId);

        bool HasOutputTermBase { get; }
        bool InsertContextInTerms { get; }
        bool DuplicateSourceIfNoResultFound { get; }
    }
}
