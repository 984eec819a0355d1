/*
 * Turns MultiTrans paragraph search results into termbase entries, and termbase entries into
 * search results for the terminology provider. MapToCurrentSegmentTermbaseEntries flattens the
 * nested ParagraphResults and keeps only the TermBaseResult items. GetTermbaseEntries then merges
 * the items that share a stemmed text and termbase id into one entry, with a source language, a
 * target language, match positions and distinct translations. The two MapTo…Results methods
 * project such entries into result objects with a fixed score of 100. Each result gets a termbase
 * name from the injected resource provider, which is the only state the class holds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BridaVel.BasicTypes.Search;
using Newtonsoft.Json;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;
using Garletor.Terminology.TerminologyProvider.Core;
using SearchResult = BridaVel.BasicTypes.Search.SearchResult;

namespace Garletor.MultiTrans.TerminologyProvider.Services
{
    public class MultiTransTerminologyMapper : IMultiTransTerminologyMapper
    {
        /// <summary>
        /// Used only to resolve a display name for each entry's termbase id against the project
        /// termbase list.
        /// </summary>
        private readonly ITerminologyResourceProvider _resourceProvider;

        public MultiTransTerminologyMapper(ITerminologyResourceProvider resourceProvider)
        {
            _resourceProvider = resourceProvider;
        }


        /// <summary>
        /// The language is the entry's first language, which GetTermbaseEntries creates as the
        /// source language. The Cast throws InvalidCastException if that language is not a
        /// ProviderEntryLanguage.
        /// </summary>
        public List<ISearchResult> MapToSearchResults(List<ITermbaseEntry> termbaseEntries, List<ProjectTermbase> projectTermbases)
        {
            if (projectTermbases == null)
            {
                throw new ArgumentNullException(nameof(projectTermbases));
            }

            return termbaseEntries.Select(te => new SearchResultWithTermbaseName
            {
                Id = te.Id,
                Language = te.Languages.Cast<ProviderEntryLanguage>().First(),
                Score = 100,
                Text = te.SearchText,
                TermbaseName = _resourceProvider.GetTermbaseDisplayName(projectTermbases, te.TermbaseId)
            }).ToList<ISearchResult>();
        }

        /// <summary>
        /// Same projection as MapToSearchResults, but it also carries the entry's Positions. These
        /// are the match spans collected by AddPositionToTermEntry.
        /// </summary>
        public List<ISearchMarkupResult> MapToSearchMarkupResults(List<ITermbaseEntry> termbaseEntries, List<ProjectTermbase> projectTermbases)
        {
            return termbaseEntries.Select(te => new SearchMarkupResultWithTermbaseName
            {
                Id = te.Id,
                Language = te.Languages.Cast<ProviderEntryLanguage>().First(),
                Score = 100,
                Text = te.SearchText,
                Positions = te.Positions,
                TermbaseName = _resourceProvider.GetTermbaseDisplayName(projectTermbases, te.TermbaseId)
            }).ToList<ISearchMarkupResult>();
        }

        public List<ITermbaseEntry> MapToCurrentSegmentTermbaseEntries(ParagraphResults results, string source, string target)
        {
            return GetTermbaseEntries(ExtractResults(results).OfType<TermBaseResult>().ToList(), source, target);
        }

        /// <summary>
        /// Results are grouped by the pair of stemmed text and termbase id. For example, two
        /// results "file" from termbase 3 with translations "Datei" and "Datei" give one entry with
        /// two positions and one target term. A third result "file" from termbase 4 starts a second
        /// entry.
        /// </summary>
        internal List<ITermbaseEntry> GetTermbaseEntries(IList<TermBaseResult> searchResultList, String source, String target)
        {
            // Both cultures are built once per call. An unknown culture name throws
            // CultureNotFoundException before any result is processed.
            CultureInfo sourceCulture = new CultureInfo(source);
            CultureInfo targetCulture = new CultureInfo(target);
            var list = new List<ITermbaseEntry>();
            foreach (var termData in searchResultList)
            {
                // This is a linear search over the entries built so far, so the cost grows with
                // the square of the result count.
                var termbaseEntry = list.FirstOrDefault(x => x.Name == termData.stemmedText && x.TermbaseId == termData.termBaseId.ToString());
                if (termbaseEntry == null)
                {
                    termbaseEntry = new TermbaseEntry
                    {
                        Id             = searchResultList.IndexOf(termData),
                        Name           = termData.stemmedText,
                        SearchText     = termData.stemmedText,
                        TermbaseId     = termData.termBaseId.ToString(),
                        TermId         = termData.termGroupId.ToString(),
                        Positions      = new List<IMarkupPosition>(),
                        Languages      =
                        {
                            new ProviderEntryLanguage
                            {
                                Terms    = new List<IEntryTerm>
                                {
                                    new EntryTerm
                                    {
                                        Value = termData.stemmedText,
                                    }
                                },
                                Locale   = sourceCulture,
                                Name     = sourceCulture.DisplayName,
                                IsSource = true,
                                Fields   = new List<IEntryField>()
                            },
                            new ProviderEntryLanguage
                            {
                                Terms    = new List<IEntryTerm>(),
                                Locale   = targetCulture,
                                Name     = targetCulture.DisplayName,
                                IsSource = false,
                                Fields   = new List<IEntryField>()
                            }
                        }
                    };
                    list.Add(termbaseEntry);
                }
                // A position is added for every result, including ones merged into an existing
                // entry, so one entry can mark several spans.
                AddPositionToTermEntry(termbaseEntry, termData);
                // Translations are compared by exact string equality. Repeats are skipped, so the
                // target list holds each distinct translation once, in first-seen order.
                if (termbaseEntry.Languages[1].Terms.Any(x => x.Value == termData.translation))
                {
                    continue;
                }
                termbaseEntry.Languages[1].Terms.Add(new EntryTerm {Value = termData.translation});
            }

            return list;
        }

        /// <summary>
        /// Each paragraph item is cast to SentenceResults and each of its elements to SearchResult.
        /// Any other type throws InvalidCastException.
        /// </summary>
        private static IEnumerable<SearchResult> ExtractResults(ParagraphResults results)
        {
            var lsResults = new List<SearchResult>();
            foreach (var result in results)
            {
                foreach (SearchResult tempResult in (SentenceResults) result)
                {
                    lsResults.Add(tempResult);
                }
            }
            return lsResults;
        }

        /// <summary>
        /// The span starts at lowerBound and takes its length from the stemmed text. It therefore
        /// assumes the matched text is as long as its stemmed form.
        /// </summary>
        private static void AddPositionToTermEntry(ITermbaseEntry entry, TermBaseResult result)
        {
            entry.Positions.Add(new MarkupPosition
            {
                Length = result.stemmedText.Length,
                Start  = result.lowerBound
            });
        }
    }
}
