// Stand-in for the MultiTrans server: the text base search service (concordance search). Only the
// operations the client calls are implemented.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using BridaVel.Services.TextBase.Search.Contracts;

namespace MultiTrans.Server
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
        IncludeExceptionDetailInFaults = true)]
    public class TextBaseSearchService : ITextBaseSearchService
    {
        private readonly ServerData _data;

        public TextBaseSearchService(ServerData data)
        {
            _data = data;
        }

        /// <summary>
        /// One MatchedTerm whose hits are the segment pairs of the asked text bases whose source
        /// holds the words: in a row when SearchConsecutiveWords, else all of them when
        /// MatchAllWords, else any; at most MaxSearchMatches hits (no limit when 0). No hit gives an
        /// empty list.
        /// </summary>
        public IList<MatchedTerm> searchTerm(SearchParameters parameters, string term)
        {
            var matches = new List<MatchedTerm>();
            var source = _data.FindLanguage(parameters.SourceLanguageIso);
            var target = _data.FindLanguage(parameters.TargetLanguageIso);
            var searched = TextTools.Words(term ?? string.Empty);
            if (source == null || target == null || searched.Count == 0 || parameters.TextBaseIds == null)
            {
                return matches;
            }

            var hits = new List<TermHit>();
            var comparer = StringComparer.OrdinalIgnoreCase;
            foreach (var tm in parameters.TextBaseIds.Select(_data.FindTm).Where(t => t != null))
            {
                for (var fileNo = 0; fileNo < tm.Documents.Count; fileNo++)
                {
                    var document = tm.Documents[fileNo];
                    for (var index = 0; index < document.Segments.Count; index++)
                    {
                        var sourceText = ServerData.SegmentText(document.Segments[index], source);
                        var targetText = ServerData.SegmentText(document.Segments[index], target);
                        if (sourceText == null || targetText == null)
                        {
                            continue;
                        }
                        var words = TextTools.Words(sourceText);
                        var positions = FindWords(words, searched, parameters, comparer);
                        if (positions.Count == 0)
                        {
                            continue;
                        }
                        var hit = new TermHit
                        {
                            TextBaseName = tm.Name,
                            TextBaseId = tm.Id,
                            DocumentId = fileNo + 1,
                            DocumentName = document.Name,
                            SourceSegmentStart = index,
                            SourceSegmentCount = 1,
                            SourceWord = positions.Min(),
                            SourceWordCount = positions.Count,
                            SourceSegmentText = sourceText,
                            TargetDocumentName = document.Name,
                            TargetSegmentStart = index,
                            TargetSegmentCount = 1,
                            TargetWordCount = TextTools.Words(targetText).Count,
                            TargetSegmentText = targetText,
                            Consecutive = parameters.SearchConsecutiveWords
                        };
                        foreach (var position in positions)
                        {
                            hit.addWord(position);
                        }
                        hits.Add(hit);
                    }
                }
            }

            if (hits.Count > 0)
            {
                var matchedTerm = new MatchedTerm { Term = term };
                foreach (var hit in parameters.MaxSearchMatches > 0 ? hits.Take(parameters.MaxSearchMatches) : hits)
                {
                    matchedTerm.Hits.Add(hit);
                    matchedTerm.addTranslation(hit, hit.TargetSegmentText);
                }
                matchedTerm.calculateStats();
                matches.Add(matchedTerm);
            }
            return matches;
        }

        /// <summary>
        /// Positions, in order, of the segment words that match; empty when the segment does not
        /// match.
        /// </summary>
        private static List<int> FindWords(List<Word> words, List<Word> searched, SearchParameters parameters, StringComparer comparer)
        {
            if (parameters.SearchConsecutiveWords)
            {
                var starts = TextTools.FindRun(words, searched, comparer);
                return starts.Count == 0 ? new List<int>() : Enumerable.Range(starts[0], searched.Count).ToList();
            }
            var positions = Enumerable.Range(0, words.Count)
                .Where(i => searched.Any(s => comparer.Equals(s.Text, words[i].Text))).ToList();
            var allFound = searched.All(s => words.Any(w => comparer.Equals(s.Text, w.Text)));
            return parameters.MatchAllWords && !allFound ? new List<int>() : positions;
        }

        public IList<Subsegment> searchSubsegments(SearchParameters parameters, string segment)
        {
            throw new NotSupportedException();
        }

        public IList<string> spellCheckQuery(SearchParameters parameters, string term)
        {
            throw new NotSupportedException();
        }
    }
}
