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

namespace MultiTrans.Server
{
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
            var results = new ParagraphResults { source = text, prioritizeAPM = options.prioritizeAPM };
            var source = _data.FindLanguage(options.sourceLang);
            var target = _data.FindLanguage(options.targetLang);
            foreach (var sentence in TextTools.Sentences(text))
            {
                var words = TextTools.Words(text, sentence.Offset, sentence.Length);
                var sentenceResults = AddSentence(results, sentence, words);
                if (source == null || target == null || words.Count == 0)
                {
                    continue;
                }
                if (options.textBase.enabled)
                {
                    AddTmHits(sentenceResults, text, sentence, words, options.textBase, source, target);
                }
                if (options.teamServer.enabled)
                {
                    AddTmHits(sentenceResults, text, sentence, words, options.teamServer, source, target);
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
            var results = new ParagraphResults { source = text };
            var source = _data.FindLanguage(termOptions.sourceLang);
            var target = _data.FindLanguage(termOptions.targetLang);
            var comparer = TextTools.Comparer(termOptions.caseSensitive);
            foreach (var sentence in TextTools.Sentences(text))
            {
                var words = TextTools.Words(text, sentence.Offset, sentence.Length);
                var sentenceResults = AddSentence(results, sentence, words);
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
                            var starts = TextTools.FindRun(words, termWords, comparer);
                            foreach (var start in starts)
                            {
                                var first = words[start];
                                var last = words[start + termWords.Count - 1];
                                var found = text.Substring(first.Start, last.End - first.Start + 1);
                                for (var seq = 0; seq < translations.Count; seq++)
                                {
                                    var translation = translations[seq];
                                    sentenceResults.add(new TermBaseResult(first.Start, last.End, translation.Text, termWords.Count == words.Count,
                                        1f, null, termWords.Count, false, false, termBase.Name, termBase.Id, group.Id, term.Id, translation.Id,
                                        starts.Count, seq, ServerData.StatusCode(translation.Status), found));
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

        private static SentenceResults AddSentence(ParagraphResults results, Sentence sentence, List<Word> words)
        {
            var bounds = new SegmentBounds(words.Count);
            foreach (var word in words)
            {
                bounds.addBound(word.Start, word.End);
            }
            return results.addSentence(sentence.Offset, sentence.Length, bounds, words.Count(w => w.Text.All(char.IsDigit)));
        }

        private void AddTmHits(SentenceResults sentenceResults, string text, Sentence sentence, List<Word> words,
                               TranslationMemoryOptions tmOptions, LanguageData source, LanguageData target)
        {
            if (tmOptions.ids == null)
            {
                return;
            }
            var comparer = TextTools.Comparer(tmOptions.caseSensitive);
            var sentenceText = text.Substring(sentence.Offset, sentence.Length);
            foreach (var tm in tmOptions.ids.Select(_data.FindTm).Where(t => t != null))
            {
                var alignmentId = 0;
                for (var fileNo = 0; fileNo < tm.Documents.Count; fileNo++)
                {
                    var document = tm.Documents[fileNo];
                    var sourceWord = 0;
                    for (var index = 0; index < document.Segments.Count; index++)
                    {
                        alignmentId++;
                        var sourceText = ServerData.SegmentText(document.Segments[index], source);
                        var targetText = ServerData.SegmentText(document.Segments[index], target);
                        var sourceWords = TextTools.Words(sourceText ?? string.Empty);
                        var score = sourceText != null && targetText != null ? TextTools.Compare(sourceWords, words, comparer) : 0;
                        if (score > 0 && score >= tmOptions.fuzzyFactor)
                        {
                            var result = new TextBaseResult(sentence.Offset, sentence.Offset + sentence.Length - 1, targetText, true,
                                score, null, 0, false, false, tm.Name, document.Name, 1f, score,
                                sourceText, tm.Id, fileNo + 1, alignmentId, index, 1, index, 1, sourceWord, 0, true, true,
                                sourceText == sentenceText);
                            result.SourceLanguageCode = source.Id;
                            result.TargetLanguageCode = target.Id;
                            result.SourceOffset = sentence.Offset;
                            result.SourceLength = sentence.Length;
                            sentenceResults.add(result);
                        }
                        sourceWord += sourceWords.Count;
                    }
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
