/*
 * Checks one source/target segment pair against term bases and reports terminology problems
 * through the message service. Verify filters the pair by the settings, the lock state, the
 * translation origin and empty text. It then searches the source text with source-to-target
 * languages and the target text with the languages swapped, keeping the results in SourceHits and
 * TargetHits. CheckTermUsage and CheckForbiddenTerms then walk those hits. The hits and the saved
 * segments are per-call instance state, so one instance handles one pair at a time. The language
 * switches on the terminology service run under a static lock shared by every instance.
 */
using System.Globalization;
using System.Linq;
using BridaVel.BasicTypes.Search;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology;
using Garletor.MultiTrans.TerminologyProvider.Core;
using Garletor.MultiTrans.TerminologyProvider.Services;
using Garletor.MultiTrans.TerminologyProvider.Verifier.Settings;

namespace Garletor.MultiTrans.TerminologyProvider.Verifier.Service
{
    public class SegmentVerifier
    {
        private readonly MultiTransVerificationSettings _settings;
        private readonly TerminologyService _terminologyService;
        private readonly MessageService _messageService;
        private readonly CultureInfo _sourceLanguage;
        private readonly CultureInfo _targetLanguage;
        /// <summary>
        /// Set by Verify and passed with every message raised for the current pair, so messages
        /// attach to that pair.
        /// </summary>
        private ISegment _originalSource;
        private ISegment _originalTarget;
        private bool _sourceHasRevisions;
        private bool _targetHasRevisions;
        /// <summary>
        /// Static so all verifier instances serialize their SetLanguages/search sequences on the
        /// same lock.
        /// </summary>
        private static readonly object _lockObject = new object();
        /// <summary>
        /// The numeric status of a term hit is cast to this; only Refused and Misspelled are
        /// reported as forbidden.
        /// </summary>
        public enum TermStatus
        {
            Accepted = 0,
            Temporary = 1,
            Refused = 2,
            Misspelled = 3,
            Prefered = 4
        };

        public SegmentVerifier(MultiTransVerificationSettings settings, TerminologyService terminologyService, MessageService messageService, CultureInfo sourceLanguage, CultureInfo targetLanguage)
        {
            _settings = settings;
            _terminologyService = terminologyService;
            _messageService = messageService;
            _sourceLanguage = sourceLanguage;
            _targetLanguage = targetLanguage;
        }

        /// <summary>
        /// Reset to null at the start of each Verify, so they stay null when Verify returns early;
        /// otherwise they hold the results for the last verified pair.
        /// </summary>
        public BridaVel.BasicTypes.Search.ParagraphResults SourceHits { get; private set; }
        public BridaVel.BasicTypes.Search.ParagraphResults TargetHits { get; private set; }

        public void Verify(ISegment sourceSegment, ISegment targetSegment, SegmentVisitor segmentVisitor)
        {
            SourceHits = null;
            TargetHits = null;

            // With both checks off there is nothing to report, so no term base search is made.
            if (!_settings.CheckNonUsage && !_settings.CheckForbidden)
            {
                return;
            }

            if (sourceSegment == null || targetSegment == null)
            {
                return;
            }

            // A pair is skipped only when both segments are locked; one locked segment alone is
            // still checked.
            if (_settings.IgnoreLockedContent && sourceSegment.Properties.IsLocked && targetSegment.Properties.IsLocked)
            {
                return;
            }

            // Are we supposed to skip this segment? (MatchRate dependent)
            if (SkipSegment(targetSegment))
            {
                return;
            }

            // Save state
            _originalSource = sourceSegment;
            _originalTarget = targetSegment;

            // Check if there are any revisions for the segments
            segmentVisitor.VisitSegment(sourceSegment);
            _sourceHasRevisions = segmentVisitor.HasRevisions;
            segmentVisitor.VisitSegment(targetSegment);
            _targetHasRevisions = segmentVisitor.HasRevisions;

            var source = GetSegmentText(sourceSegment);
            var target = GetSegmentText(targetSegment);

            //  Skip segment if there is no source OR target text
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(target))
            {
                return;
            }

            // The service's languages are switched inside this lock; without it another verifier
            // could change them between SetLanguages and the search.
            lock (_lockObject)
            {
                _terminologyService.SetLanguages(_sourceLanguage, _targetLanguage);
                SourceHits = _terminologyService.SearchInTermBases(source);
                // Swapped so the target text is searched as if it were the term base source
                // language.
                _terminologyService.SetLanguages(_targetLanguage, _sourceLanguage);
                TargetHits = _terminologyService.SearchInTermBases(target);
                // Restores source-to-target so the service is left in its default direction.
                _terminologyService.SetLanguages(_sourceLanguage, _targetLanguage);
            }
            CheckTermUsage();
            CheckForbiddenTerms();
        }

        /// <summary>
        /// Maps a severity combo index to a level: 0 gives Error, 1 Warning, 2 Note; any other
        /// value, such as -1 when nothing is selected, falls back to Warning.
        /// </summary>
        public ErrorLevel GetErrorLevel(int index)
        {
            switch (index)
            {
                case 0:
                    return ErrorLevel.Error;
                case 1:
                    return ErrorLevel.Warning;
                case 2:
                    return ErrorLevel.Note;
                default:
                    return ErrorLevel.Warning;
            }
        }

        /// <summary>
        /// Reports each source term hit that has no linked hit in the target text, formatted with
        /// the hit's stemmed text and its translation.
        /// </summary>
        private void CheckTermUsage()
        {
            if (!_settings.CheckNonUsage)
            {
                return;
            }

            foreach (var searchSentenceResult in SourceHits)
            {
                // Each sentence result is cast and enumerated as term base hits; a hit of another
                // type would throw.
                foreach (TermBaseResult searchResult in (SentenceResults) searchSentenceResult)
                {
                    if (!HasTargetEntry(searchResult))
                    {
                        _messageService.AddMessage(string.Format(PluginResources.Verifier_MissingTargetTerm, searchResult.stemmedText, searchResult.translation), GetErrorLevel(_settings.CheckNonUsageSeverity), _originalSource, _originalTarget);
                    }
                }
            }
        }

        /// <summary>
        /// Inspects only the source hits; a term whose status is Refused or Misspelled is reported
        /// with its translation.
        /// </summary>
        private void CheckForbiddenTerms()
        {
            if (!_settings.CheckForbidden)
            {
                return;
            }

            foreach (var searchSentenceResult in SourceHits)
            {
                foreach (TermBaseResult searchResult in (SentenceResults) searchSentenceResult)
                {
                    try
                    {
                        var status = (TermStatus) searchResult.status;
                        if (status == TermStatus.Misspelled || status == TermStatus.Refused)
                        {
                            _messageService.AddMessage(string.Format(PluginResources.Verifier_ForbiddenUsage, searchResult.translation), GetErrorLevel(_settings.CheckForbiddenSeverity), _originalSource, _originalTarget);
                        }
                    }
                    catch
                    {
                        // Just skip the term here
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at the first target hit whose targetTermId equals the source hit's
        /// sourceTermId; for example, source hit sourceTermId 7 and target hit targetTermId 7
        /// match. Empty TargetHits gives false.
        /// </summary>
        private bool HasTargetEntry(TermBaseResult searchResult)
        {
            foreach (var searchSentenceResult in TargetHits)
            {
                var matches = from TermBaseResult t in (SentenceResults) searchSentenceResult
                    where searchResult.sourceTermId == t.targetTermId
                    select t;
                    
                if (matches.Any())
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// A fresh TextExtractor built from the settings is used per call, so no text carries over
        /// between segments.
        /// </summary>
        private string GetSegmentText(ISegment segment)
        {
            var visitor = new TextExtractor(_settings);
            visitor.VisitSegment(segment);

            return visitor.PlainText;
        }

        /// <summary>
        /// The exact and fuzzy rules never apply to document-match origins, while the perfect rule
        /// applies only to them. Example: ExcludeFuzzyMatch with value 85 skips a 90% match, but
        /// not one at exactly 85.
        /// </summary>
        private bool SkipSegment(ISegment target)
        {
            if (_settings.ExcludeExactMatch &&
                target.Properties.TranslationOrigin != null &&
                target.Properties.TranslationOrigin.MatchPercent == 100 &&
                !target.Properties.TranslationOrigin.OriginType.Equals("document-match"))
            {
                return true;
            }

            if (_settings.ExcludeFuzzyMatch &&
                target.Properties.TranslationOrigin != null &&
                IsFuzzyMatchHigherThan(target.Properties, _settings.ExcludeFuzzyMatchValue) &&
                !target.Properties.TranslationOrigin.OriginType.Equals("document-match"))
            {
                return true;
            }

            if (_settings.ExcludePerfectMatch &&
                target.Properties.TranslationOrigin != null &&
                target.Properties.TranslationOrigin.OriginType.Equals("document-match"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when the current match percent, or the percent before adaptation, is strictly
        /// greater than the limit; a missing origin gives false.
        /// </summary>
        private static bool IsFuzzyMatchHigherThan(ISegmentPairProperties segmentInfo, int fuzzyLimit)
        {
            if (segmentInfo?.TranslationOrigin == null)
            {
                return false;
            }

            if (segmentInfo.TranslationOrigin.MatchPercent > fuzzyLimit)
            {
                return true;
            }

            if (segmentInfo.TranslationOrigin.OriginBeforeAdaptation?.MatchPercent > fuzzyLimit)
            {
                return true;
            }

            return false;
        }
    }
}
