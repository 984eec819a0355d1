/*
 * Connects the host's translation-memory search interface to a MultiTrans client session for one
 * language pair; it is read-only, so every add and update call throws NotSupportedException.
 * Construction sets the session's languages and fuzzy factor and narrows the session's TMs to the
 * IDs in the provider settings; all searches then reuse that shared session. SearchSegment is the
 * single entry point that every batch, text and translation-unit search ends in. It sends
 * concordance, target-concordance and reverse-lookup modes to the concordance search and all other
 * modes to the TM search. Each raw hit goes through the results service, and hits it converts to
 * null are dropped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NLog;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Translation;

namespace Garletor.MultiTrans.TranslationProvider
{
    public class MultiTransTranslationProviderLanguageDirection : ITranslationProviderLanguageDirection
    {
        private readonly MultiTransTranslationProvider _provider;
        private readonly LanguagePair _languagePair;
        /// <summary>
        /// Serializes calls into _translationResultsConverter, because several searches may run at
        /// once.
        /// </summary>
        private readonly object _lock = new object();
        private readonly TranslationService _sessionService;
        private readonly Services.TranslationResultsService _translationResultsConverter;
        /// <summary>
        /// Assigned to the client session's FuzzyFactor every time a language direction is built.
        /// </summary>
        private const float DefaultFuzzyFactor = 0.2f;

        public MultiTransTranslationProviderLanguageDirection(MultiTransTranslationProvider provider, LanguagePair languagePair,
            Services.TranslationResultsService translationResultsConverter)
        {
            _provider = provider;
            _languagePair = languagePair;
            _translationResultsConverter = translationResultsConverter;
            // UpdateSettings works through _provider.Connection directly, so it does not depend on
            // _sessionService, which is only created afterwards.
            UpdateSettings();
            _sessionService = new TranslationService(provider.Connection);
        }

        private void UpdateSettings()
        {
            SetLanguages(_languagePair);
            var settings = _provider.GetSettings();
            // Reset TextBases used for searching
            var tmIDList = new List<int>(settings.TextBases.Value);
            tmIDList.AddRange(settings.TeamServers.Value);

            var SessionTMs = _provider.Connection.ClientSession.GetTMs();
            var NewSessionTMs = SessionTMs.Where(st => tmIDList.Contains(st.Id)).ToList();
            _provider.Connection.ClientSession.SetTMs(NewSessionTMs);

            _provider.Connection.ClientSession.FuzzyFactor = DefaultFuzzyFactor;
        }

        #region ITranslationProviderLanguageDirection implementation
        public ITranslationProvider TranslationProvider => _provider;
        public CultureInfo SourceLanguage => _languagePair.SourceCulture;
        public CultureInfo TargetLanguage => _languagePair.TargetCulture;
        /// <summary>
        /// Reverse lookup is handled inside the search methods by swapping languages, not by
        /// reporting a reversible direction.
        /// </summary>
        public bool CanReverseLanguageDirection => false;


        public SearchResults SearchSegment(SearchSettings settings, Segment segment)
        {
            string sourceLanguage, targetLanguage;
            // The out overload only derives culture names and does not touch the session; here
            // they serve only as a guard.
            SetLanguages(settings, out sourceLanguage, out targetLanguage);

            // Null is returned when the language pair or either culture is missing, or when a
            // culture's Name is empty, as it is for CultureInfo.InvariantCulture.
            if (string.IsNullOrEmpty(sourceLanguage) || string.IsNullOrEmpty(targetLanguage))
            {
                return null;
            }

            // Reverse lookup and target concordance are routed through the concordance path, which
            // swaps the session languages for the duration of the search.
            return IsConcordanceSearch(settings)
                ? GetConcordanceResults(settings, segment)
                : GetSearchResults(settings, segment);
        }

        public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits,
            bool[] mask)
        {
            if (translationUnits == null)
            {
                throw new ArgumentNullException(nameof(translationUnits));
            }
            if (mask == null)
            {
                throw new ArgumentNullException(nameof(mask));
            }
            if (mask.Length != translationUnits.Length)
            {
                throw new ArgumentException(@"The length of the mask parameter should match the number translation units.", nameof(mask));
            }

            // Masked-out units get a null entry so that result i always matches unit i; for
            // example, mask [true, false, true] gives [results, null, results].
            var results = new List<SearchResults>();
            var i = 0;
            foreach (var tu in translationUnits)
            {
                if (mask[i])
                {
                    var sr = SearchTranslationUnit(settings, tu);
                    results.Add(sr);
                }
                else
                {
                    results.Add(null);
                }
                i++;
            }

            return results.ToArray();
        }

        public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit)
        {
            // Only the source segment is searched; the unit's target and fields play no part.
            return SearchSegment(settings, translationUnit.SourceSegment);
        }

        public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
        {
            if (segments == null)
            {
                throw new ArgumentNullException(@"segments in SearchSegmentsMasked");
            }
            // A null mask and a length mismatch both give ArgumentException here, unlike the
            // masked translation-unit overload, which throws ArgumentNullException for a null
            // mask.
            if (mask == null || mask.Length != segments.Length)
            {
                throw new ArgumentException(@"mask in SearchSegmentsMasked");
            }
            var results = new SearchResults[segments.Length];
            for (var i = 0; i < segments.Length; i++)
            {
                results[i] = mask[i] ? SearchSegment(settings, segments[i]) : null;
            }
            return results;
        }

        public SearchResults SearchText(SearchSettings settings, string segment)
        {
            // The text is wrapped in the target culture only for ReverseLookup;
            // TargetConcordanceSearch still builds a source-culture segment, and
            // GetConcordanceResults swaps the session languages for it.
            var s = new Segment(
                settings.Mode == SearchMode.ReverseLookup
                    ? _languagePair.TargetCulture
                    : _languagePair.SourceCulture);
            s.Add(segment);
            return SearchSegment(settings, s);
        }


        public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits)
        {
            // One SearchSegment call per element, so results keep the input order and can contain
            // nulls when the languages are unusable.
            var results = new SearchResults[translationUnits.Length];
            for (var i = 0; i < translationUnits.Length; i++)
            {
                results[i] = SearchSegment(settings, translationUnits[i].SourceSegment);
            }
            return results;
        }

        public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments)
        {
            var results = new SearchResults[segments.Length];
            for (var i = 0; i < segments.Length; i++)
            {
                results[i] = SearchSegment(settings, segments[i]);
            }
            return results;
        }

        private bool IsConcordanceSearch(SearchSettings settings)
        {
            // ReverseLookup counts as concordance too, so it never reaches the plain TM search.
            return settings.Mode == SearchMode.ConcordanceSearch || settings.Mode == SearchMode.TargetConcordanceSearch || settings.Mode == SearchMode.ReverseLookup;
        }

        private SearchResults GetSearchResults(SearchSettings settings, Segment segment)
        {
            // The caller always gets a SearchResults with its source segment set, even when there
            // are no hits.
            var results = new SearchResults { SourceSegment = segment.Duplicate() };

            // The plain text of the segment is searched, so tags and formatting do not take part
            // in matching; the nested paragraph results are flattened into one list.
            var listResults = GetSearchResults(_sessionService.SearchInTMs(segment.ToPlain()));
            
            if (listResults == null || listResults.Count <= 0) return results;

            // Hits with a null or empty translation are skipped before conversion.
            foreach (var result in listResults.Where(  result => !string.IsNullOrEmpty(result?.translation)))
            {
                lock (_lock)
                {
                    var searchResult = _translationResultsConverter.CreateSearchResult(settings, segment, result);
                    if (searchResult != null)
                    {
                        results.Add(searchResult);
                    }
                }
            }

            return results;
        }

        private SearchResults GetConcordanceResults(SearchSettings settings, Segment segment)
        {
            var results = new SearchResults { SourceSegment = segment.Duplicate() };
            try
            {
                // The client session holds one language pair at a time; reverse lookup and target
                // concordance (text in the target language) swap it here, and the finally block
                // restores the forward pair even if the search throws.
                if (settings.Mode == SearchMode.ReverseLookup || settings.Mode == SearchMode.TargetConcordanceSearch)
                {
                    SetLanguages(new LanguagePair(_languagePair.TargetCulture, _languagePair.SourceCulture));
                }
                // The segment is sent as plain text, and 100 is passed with it as the second
                // argument.
                var listResults = _sessionService.ConcordanceSearchTMs(segment.ToPlain(), 100);
                if (listResults != null)
                    foreach (var result in listResults.Where(result => !string.IsNullOrEmpty(result?.SourceSegmentText)))
                    {
                        lock (_lock)
                        {
                            var searchResult =
                                _translationResultsConverter.CreateConcordanceSearchResult(settings, segment, result);

                            if (searchResult != null)
                            {
                                results.Add(searchResult);
                            }
                        }
                    }
            }
            finally
            {
                if (settings.Mode == SearchMode.ReverseLookup || settings.Mode == SearchMode.TargetConcordanceSearch)
                {
                    SetLanguages(_languagePair);
                }
            }

            return results;
        }

        private void SetLanguages(SearchSettings settings, out string sourceLanguage, out string targetLanguage)
        {
            sourceLanguage = null;
            targetLanguage = null;

            if (_languagePair?.SourceCulture != null)
            {
                if (_languagePair?.TargetCulture != null)
                {
                    // Only ReverseLookup swaps the names; TargetConcordanceSearch keeps the
                    // forward order here.
                    if (settings.Mode == SearchMode.ReverseLookup)
                    {
                        sourceLanguage = _languagePair.TargetCulture.Name;
                        targetLanguage = _languagePair.SourceCulture.Name;
                    }
                    else
                    {
                        sourceLanguage = _languagePair.SourceCulture.Name;
                        targetLanguage = _languagePair.TargetCulture.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Flattens paragraph results into sentence results and then into single hits in
        /// enumeration order; null input gives an empty list rather than null.
        /// </summary>
        private static List<BridaVel.BasicTypes.Search.SearchResult> GetSearchResults(BridaVel.BasicTypes.Search.ParagraphResults results)
        {
            var listResults = new List<BridaVel.BasicTypes.Search.SearchResult>();
            if (results == null) return listResults;
            foreach (BridaVel.BasicTypes.Search.SentenceResults so in results)
            {
                foreach (BridaVel.BasicTypes.Search.SearchResult sr in so)
                {
                    listResults.Add(sr);
                }
            }
            return listResults;
        }


        private void SetLanguages(LanguagePair languageDirection)
        {
            // Skips the session call when either culture name is empty, so an invariant culture
            // never reaches the client session.
            if (string.IsNullOrEmpty(languageDirection.SourceCulture.Name) || string.IsNullOrEmpty(languageDirection.TargetCulture.Name))
            {
                return;
            }

            try
            {
                // Names are lowercased before they are passed, for example "en-US" becomes
                // "en-us".
                _provider.Connection.ClientSession.SetLanguages(languageDirection.SourceCulture.Name.ToLower(), languageDirection.TargetCulture.Name.ToLower());
            }
            catch (BridaVel.Languages.LanguageMappingNotFoundException e)
            {
                // A language the session cannot map is logged at Info level and not rethrown, so
                // construction and searches go on after it.
                LogManager.GetCurrentClassLogger()
                    .Info("Languages " + languageDirection.SourceCulture.Name + " and/or " +
                          languageDirection.TargetCulture.Name +
                          " cannot be mapped" + e.Message);
            }
        }
        #endregion
        
        #region Not Implemented
        /// <summary>
        /// Every member in this region throws NotSupportedException, so the provider can only be
        /// searched, never written to.
        /// </summary>
        public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings)
        {
            throw new NotSupportedException();
        }

        public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings)
        {
            throw new NotSupportedException();
        }

        public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings)
        {
            throw new NotSupportedException();
        }

        public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
        {
            throw new NotSupportedException();
        }

        public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes,
            ImportSettings settings, bool[] mask)
        {
            throw new NotSupportedException();
        }

        public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit)
        {
            throw new NotSupportedException();
        }

        public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
