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
        /// holds the words in a row (the client always asks for consecutive words); at most
        /// MaxSearchMatches hits (no limit when 0). No hit gives an empty list.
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
            foreach (var segment in _data.Segments(parameters.TextBaseIds))
            {
                var sourceText = ServerData.SegmentText(segment, source);
                var targetText = ServerData.SegmentText(segment, target);
                if (sourceText != null && targetText != null
                    && TextTools.FindRun(TextTools.Words(sourceText), searched, StringComparer.OrdinalIgnoreCase).Count > 0)
                {
                    hits.Add(new TermHit { SourceSegmentText = sourceText, TargetSegmentText = targetText });
                }
            }

            if (hits.Count > 0)
            {
                matches.Add(new MatchedTerm { Hits = (parameters.MaxSearchMatches > 0 ? hits.Take(parameters.MaxSearchMatches) : hits).ToList() });
            }
            return matches;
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
