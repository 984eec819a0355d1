// Stand-in for the Garletor Studio host API (the host is absent): segments, search settings and
// results of the translation memory API. Data holders with the little behaviour the plug-ins use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Garletor.LanguagePlatform.Core
{
    public abstract class SegmentElement
    {
    }

    public class Text : SegmentElement
    {
        public Text()
        {
        }

        public Text(string value)
        {
            Value = value;
        }

        public string Value { get; set; }

        public override string ToString() => Value;
    }

    public class Segment
    {
        public Segment()
        {
        }

        public Segment(CultureInfo culture)
        {
            Culture = culture;
        }

        public CultureInfo Culture { get; set; }

        public List<SegmentElement> Elements { get; } = new List<SegmentElement>();

        public List<Tokenization.Token> Tokens { get; set; }

        public void Add(string text)
        {
            Elements.Add(new Text(text));
        }

        public string ToPlain()
        {
            var plain = new StringBuilder();
            foreach (var text in Elements.OfType<Text>())
            {
                plain.Append(text.Value);
            }
            return plain.ToString();
        }

        public Segment Duplicate()
        {
            var copy = new Segment(Culture);
            copy.Elements.AddRange(Elements.OfType<Text>().Select(t => new Text(t.Value)));
            copy.Tokens = Tokens?.ToList();
            return copy;
        }

        public override string ToString() => ToPlain();
    }

    /// <summary>
    /// A character range within the element numbered Index (From and Into inclusive).
    /// </summary>
    public class SegmentRange
    {
        public SegmentRange(int index, int from, int into)
        {
            Index = index;
            From = from;
            Into = into;
        }

        public int Index { get; }
        public int From { get; }
        public int Into { get; }
    }

    public class LanguagePair
    {
        public LanguagePair(CultureInfo sourceCulture, CultureInfo targetCulture)
        {
            SourceCulture = sourceCulture;
            TargetCulture = targetCulture;
        }

        public CultureInfo SourceCulture { get; }
        public CultureInfo TargetCulture { get; }
    }
}

namespace Garletor.LanguagePlatform.Core.Tokenization
{
    public abstract class Token
    {
        protected Token(string text)
        {
        }

        public SegmentRange Span { get; set; }
    }

    public class SimpleToken : Token
    {
        public SimpleToken(string text) : base(text)
        {
        }
    }
}

namespace Garletor.LanguagePlatform.TranslationMemory
{
    using Garletor.LanguagePlatform.Core;

    public enum SearchMode
    {
        NormalSearch,
        ConcordanceSearch,
        TargetConcordanceSearch,
        ReverseLookup
    }

    public class SearchSettings
    {
        public SearchMode Mode { get; set; }
    }

    public enum TranslationUnitOrigin
    {
        TM
    }

    public class PersistentObjectToken
    {
        public PersistentObjectToken(int id, Guid guid)
        {
        }
    }

    public class TranslationUnit
    {
        public Segment SourceSegment { get; set; }
        public Segment TargetSegment { get; set; }
        public PersistentObjectToken ResourceId { get; set; }
        public TranslationUnitOrigin Origin { get; set; }
    }

    public class ScoringResult
    {
        public int BaseScore { get; set; }
        public List<SegmentRange> MatchingConcordanceRanges { get; set; }
    }

    public class SearchResult
    {
        public SearchResult(TranslationUnit memoryTranslationUnit)
        {
            MemoryTranslationUnit = memoryTranslationUnit;
        }

        public TranslationUnit MemoryTranslationUnit { get; }
        public ScoringResult ScoringResult { get; set; }
    }

    /// <summary>
    /// Results in the order they were added.
    /// </summary>
    public class SearchResults : IEnumerable<SearchResult>
    {
        private readonly List<SearchResult> _results = new List<SearchResult>();

        public Segment SourceSegment { get; set; }

        public int Count => _results.Count;

        public void Add(SearchResult result)
        {
            _results.Add(result);
        }

        public IEnumerator<SearchResult> GetEnumerator() => _results.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ImportSettings
    {
    }

    public class ImportResult
    {
    }
}
