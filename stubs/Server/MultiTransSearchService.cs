// Stand-in for the MultiTrans server: the search service (TM lookup with fuzzy matches, term search in
// a text, termbase browsing). Only the operations the client calls are implemented.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using BridaVel.BasicTypes.Metadata;
using BridaVel.BasicTypes.Search;
using BridaVel.BasicTypes.Segmentation;
using BridaVel.Services.MultiTrans.Contracts;
using BridaVel.Services.TextBase.Search.Contracts;
using BridaVel.Utilities.CSharp.Common.Algorithms;

namespace MultiTrans.Server
{
    /// <summary>
    /// Serves TM and terminology lookups from the shared ServerData, and each call first needs an
    /// open session token. In this stub, search looks only for whole-segment hits, scoring them by
    /// word-level edit distance, and ignores docName. Term search returns only exact word runs of
    /// source-language terms. Both searches unbind the results before returning them.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
        IncludeExceptionDetailInFaults = true)]
    public class MultiTransSearchService : IMultiTransSearchService
    {
        private readonly ServerData _data;

        public MultiTransSearchService(ServerData data)
        {
            _data = data;
        }

        /// <summary>
        /// One SentenceResults per sentence of the text, holding the full-segment hits of the text
        /// bases and team-server memories the options name, scored by word-level edit distance and
        /// kept at or above each group's fuzzy factor.
        /// </summary>
        public ParagraphResults search(SearchOptions options, string text, string docName)
        {
            _data.CheckSession(options.securityToken);
            text = text ?? string.Empty;
            var results = new ParagraphResults();
            var source = _data.FindLanguage(options.sourceLang);
            var target = _data.FindLanguage(options.targetLang);
            foreach (var sentence in TextTools.Sentences(text))
            {
                var words = TextTools.Words(text, sentence.Offset, sentence.Length);
                var sentenceResults = results.addSentence(sentence.Offset, sentence.Length, null, 0);
                if (source == null || target == null || words.Count == 0)
                {
                    continue;
                }
                if (options.textBase.enabled)
                {
                    AddTmHits(sentenceResults, words, options.textBase, source, target);
                }
                if (options.teamServer.enabled)
                {
                    AddTmHits(sentenceResults, words, options.teamServer, source, target);
                }
                sentenceResults.sort(options.prioritizeAPM);
            }
            if (!options.returnAllMatches)
            {
                results.AdjustMaxTMMatches(options.textBase.maxFullMatches);
            }
            // Owner links make cycles the serializer cannot send; the client binds them again.
            results.unbindResults();
            return results;
        }

        /// <summary>
        /// One hit per occurrence of a source-language term of the chosen termbases in the text and
        /// per target-language term of its group; terms shorter than minSubsegmentLength words are
        /// skipped.
        /// </summary>
        public ParagraphResults searchTerminology(SearchOptions options, string text)
        {
            _data.CheckSession(options.securityToken);
            text = text ?? string.Empty;
            var termOptions = options.termBase;
            var results = new ParagraphResults();
            var source = _data.FindLanguage(termOptions.sourceLang);
            var target = _data.FindLanguage(termOptions.targetLang);
            var comparer = TextTools.Comparer(termOptions.caseSensitive);
            foreach (var sentence in TextTools.Sentences(text))
            {
                var words = TextTools.Words(text, sentence.Offset, sentence.Length);
                var sentenceResults = results.addSentence(sentence.Offset, sentence.Length, null, 0);
                if (!termOptions.enabled || termOptions.ids == null || source == null || target == null)
                {
                    continue;
                }
                foreach (var termBase in termOptions.ids.Select(_data.FindTermBase))
                {
                    foreach (var group in termBase.Groups)
                    {
                        var translations = group.Terms.Where(t => IsLanguage(t, target)).ToList();
                        foreach (var term in group.Terms.Where(t => IsLanguage(t, source)))
                        {
                            var termWords = TextTools.Words(term.Text);
                            if (termWords.Count == 0 || termWords.Count < termOptions.minSubsegmentLength)
                            {
                                continue;
                            }
                            foreach (var start in TextTools.FindRun(words, termWords, comparer))
                            {
                                var first = words[start];
                                var found = text.Substring(first.Start, words[start + termWords.Count - 1].End - first.Start + 1);
                                foreach (var translation in translations)
                                {
                                    sentenceResults.add(new TermBaseResult(first.Start, 0, translation.Text, termWords.Count == words.Count,
                                        0, null, 0, false, false, null, termBase.Id, group.Id, term.Id, translation.Id,
                                        0, 0, ServerData.StatusCode(translation.Status), found));
                                }
                            }
                        }
                    }
                }
                sentenceResults.sort();
            }
            results.unbindResults();
            return results;
        }

        public List<ServerTermBase> GetTermBases(string securityToken)
        {
            _data.CheckSession(securityToken);
            return _data.TermBases.Select(t => new ServerTermBase { Id = t.Id, Name = t.Name }).ToList();
        }

        public List<TermBaseLanguage> GetTermBaseLanguages(string securityToken, int termBaseId)
        {
            _data.CheckSession(securityToken);
            var termBase = _data.FindTermBase(termBaseId);
            return _data.Languages.Where(l => termBase.Groups.Any(g => g.Terms.Any(t => IsLanguage(t, l))))
                .Select(l => new TermBaseLanguage(termBase.Id, l.Id, l.Code)).ToList();
        }

        public int GetTermCount(string securityToken, int termBaseId, int termBaseLanguageId)
        {
            _data.CheckSession(securityToken);
            return SortedTerms(_data.FindTermBase(termBaseId), termBaseLanguageId).Count;
        }

        /// <summary>
        /// Terms of one language in text order (ignoring case), starting after startTerm (from the
        /// first when null).
        /// </summary>
        public TermPage GetTermPage(string securityToken, int termBaseId, int termBaseLanguageId, string startTerm, int pageSize)
        {
            _data.CheckSession(securityToken);
            if (pageSize <= 0)
            {
                throw new FaultException("The page size must be positive.");
            }
            var terms = SortedTerms(_data.FindTermBase(termBaseId), termBaseLanguageId)
                .Where(t => startTerm == null || StringComparer.OrdinalIgnoreCase.Compare(t.Text, startTerm) > 0).ToList();
            return new TermPage(terms.Take(pageSize), terms.Count <= pageSize);
        }

        public TermGroup GetTermGroup(string securityToken, int termBaseId, int termGroupId)
        {
            _data.CheckSession(securityToken);
            var termBase = _data.FindTermBase(termBaseId);
            var group = termBase.Groups.FirstOrDefault(g => g.Id == termGroupId)
                        ?? throw new FaultException($"Unknown term group {termGroupId} in termbase {termBaseId}.");
            return new TermGroup(termBase.Id, group.Id,
                group.Terms.Select(t => new Term(_data.FindLanguage(t.Language)?.Id ?? 0, group.Id, t.Id, t.Text)));
        }

        private void AddTmHits(SentenceResults sentenceResults, List<Word> words, TranslationMemoryOptions tmOptions,
                               LanguageData source, LanguageData target)
        {
            if (tmOptions.ids == null)
            {
                return;
            }
            var comparer = TextTools.Comparer(tmOptions.caseSensitive);
            foreach (var segment in _data.Segments(tmOptions.ids))
            {
                var sourceText = ServerData.SegmentText(segment, source);
                var targetText = ServerData.SegmentText(segment, target);
                var score = sourceText != null && targetText != null ? TextTools.Compare(TextTools.Words(sourceText), words, comparer) : EditDistance.NormalizedDistinctMatch;
                if (score > EditDistance.NormalizedDistinctMatch && score >= tmOptions.fuzzyFactor)
                {
                    // The client reads the translation, the matched source and the score.
                    sentenceResults.add(new TextBaseResult(0, 0, targetText, true, 0, null, 0, false, false, null, null, 0, score,
                        sourceText, 0, 0, 0, 0, 0, 0, 0, 0, 0, false, false, false));
                }
            }
        }

        private List<Term> SortedTerms(TermBaseData termBase, int languageId)
        {
            var language = _data.Languages.FirstOrDefault(l => l.Id == languageId);
            if (language == null)
            {
                return new List<Term>();
            }
            return termBase.Groups
                .SelectMany(g => g.Terms.Where(t => IsLanguage(t, language)).Select(t => new Term(language.Id, g.Id, t.Id, t.Text)))
                .OrderBy(t => t.Text, StringComparer.OrdinalIgnoreCase).ThenBy(t => t.TermId).ToList();
        }

        private static bool IsLanguage(TermData term, LanguageData language)
        {
            return string.Equals(term.Language, language.Code, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// In this stub, this operation and every one below it throw NotSupportedException, so a
        /// client that calls them gets a fault instead of results.
        /// </summary>
        public ParagraphResults searchInContext(SearchOptions options, SearchContext context)
        {
            throw new NotSupportedException();
        }

        public DocumentProgress processDocument(SearchOptions options, string documentId)
        {
            throw new NotSupportedException();
        }

        public DocumentProgress getDocumentStatus(string documentId)
        {
            throw new NotSupportedException();
        }

        public List<ParagraphResults> searchTerminologyBatched(SearchOptions options, List<string> texts)
        {
            throw new NotSupportedException();
        }

        public List<MatchedTerm> searchTerm(SearchOptions options, string text)
        {
            throw new NotSupportedException();
        }

        public ResultContext GetTextBaseResultContext(TextBaseContextRequest request)
        {
            throw new NotSupportedException();
        }

        public ResultContext GetTeamServerResultContext(TeamServerContextRequest request)
        {
            throw new NotSupportedException();
        }

        public bool analyzeSegment(SearchOptions options, string seg, out string transl, out string termbaseName, out string textbaseName)
        {
            throw new NotSupportedException();
        }

        public List<AnalyzeSegmentResult> analyzeSegments(SearchOptions options, List<string> segments)
        {
            throw new NotSupportedException();
        }

        public UDFDefinitions GetTMMetadaData()
        {
            throw new NotSupportedException();
        }
    }
}
