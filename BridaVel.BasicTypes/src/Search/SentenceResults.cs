/*
 * Collects the search results for one sentence, a span given by charOffset and charLength inside
 * the owner paragraph's source, together with its word segmentation and count of numeric words.
 * Adding a result stamps it with this object as owner and its list position as index, and
 * bindResults and unbindResults reattach or detach those back-pointers. Sorting ranks by result
 * priority, then by each result's own compare. The binary form is the result count, each result,
 * then mergeCount, read back in that order, and mergeBounds widens the span to absorb a following
 * sentence.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using BridaVel.BasicTypes.Segmentation;


namespace BridaVel.BasicTypes.Search
{
  [Serializable, KnownType(typeof(TermBaseResult)), KnownType(typeof(TextBaseResult)),
   KnownType(typeof(APMResult)), KnownType(typeof(MTResult)), ClassInterface(ClassInterfaceType.None)]
  public class SentenceResults : IEnumerable<SearchResult>
  {
    public SentenceResults(ParagraphResults owner, int offset, int length, SegmentBounds segmentation, int numbersFound)
    {
      this.owner = owner;
      charOffset = offset;
      charLength = length;
      sourceSegmentation = segmentation;
      sourceNumberCount = numbersFound;
      results = new List<SearchResult>();
    }

    public ParagraphResults owner { get; private set; }
    public SegmentBounds sourceSegmentation { get; set; }
    public int sourceNumberCount { get; set; }
    public int charOffset { get; internal set; }
    public int charLength { get; internal set; }
    public int mergeCount { get; set; }
    public List<SearchResult> results { get; private set; }

    public int count
    {
      get { return results.Count; }
    }

    public bool IsEmpty()
    {
      return results.Count == 0;
    }

    public bool IsNumeric()
    {
      // True only when every word counts as a number, e.g. 3 words with 3 numbers; with no
      // segmentation the word count is 0 and the result is false.
      return sourceWordCount > 0 && sourceNumberCount == sourceWordCount;
    }

    public IEnumerator<SearchResult> GetEnumerator()
    {
      return results.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public SearchResult this[int index]
    {
      get { return results[index]; }
      set { results[index] = value; }
    }

    public void add(SearchResult item)
    {
      // Adding an item already present by IndexOf equality does nothing; index is the position at
      // insertion, e.g. 2 for the third item, and sort or remove leave it as is.
      if (results.IndexOf(item) == -1)
      {
        item.owner = this;
        item.index = count;
        results.Add(item);
      }
    }

    public void add(SentenceResults items)
    {
      add(items.results);
    }

    public void add(IEnumerable<SearchResult> items)
    {
      foreach (SearchResult r in items)
        add(r);
    }

    public void remove(SearchResult item)
    {
      results.Remove(item);
    }

    public void sort(bool prioritizeAPM = false)
    {
      results.Sort((SearchResult r1, SearchResult r2) =>
      {
        return compare(r1, r2, prioritizeAPM);
      });
    }

    public List<SearchResult> getResults(Type type, bool sorted)
    {
      List<SearchResult> list = new List<SearchResult>();
      foreach (SearchResult r in results)
      {
        Type rType = r.GetType();
        // Subclasses match too, so typeof(DocumentResult) also returns TextBaseResult items.
        if (rType == type || rType.IsSubclassOf(type))
          list.Add(r);
      }
      if (sorted)
        list.Sort((SearchResult r1, SearchResult r2) =>
        {
          return compare(r1, r2, false);
        });
      return list;
    }

    public void deserialize(BinaryReader reader)
    {
      int resultCount = reader.ReadInt32();
      for (int i = 0; i < resultCount; i++)
      {
        SearchResult r = SearchResultDeserializer.deserialize(reader);
        // A null from an unrecognized type byte is skipped but still counts toward resultCount.
        if (r != null)
        {
          r.owner = this;
          add(r);
        }
      }
      mergeCount = reader.ReadInt32();
    }

    public void serialize(BinaryWriter writer)
    {
      // Field order must stay in step with deserialize.
      writer.Write(results.Count);
      results.ForEach((result) => result.serialize(writer));
      writer.Write(mergeCount);
    }

    public void bindResults(ParagraphResults owner)
    {
      this.owner = owner;
      results.ForEach((result) => result.owner = this);
    }

    public void unbindResults()
    {
      results.ForEach((result) => result.owner = null);
      owner = null;
    }

    public string source
    {
      get
      {
        if (charLength == 0)
          return string.Empty;
        else if (owner != null)
        {
          string parentSource = owner.source;
          if (!string.IsNullOrEmpty(parentSource))
          {
            // An overrunning span is clamped and the shorter length is stored, e.g. offset 10 and
            // length 8 on a 15-character source become length 5.
            if (charOffset + charLength > parentSource.Length)
              charLength = Math.Max(0, parentSource.Length - charOffset);
            return owner.source.Substring(charOffset, charLength);
          }
          else
            throw new Exception("Cannot retrieve source because owner paragraph has no source.");
        }
        else
          throw new Exception("Cannot retrieve source because no owner has been set.");
      }
    }

    public int sourceCharCount
    {
      get
      {
        int count = 0;
        if (sourceSegmentation != null)
        {
          // Sums word lengths only, so spaces and other gaps between segments are not counted.
          foreach (SegmentRange segment in sourceSegmentation)
            count += segment.Length;
        }
        return count;
      }
    }

    public int sourceWordCount
    {
      get
      {
        return sourceSegmentation == null ? 0 : sourceSegmentation.count;
      }
    }

    public List<string> sourceWords
    {
      get
      {
        if (sourceSegmentation != null)
        {
          if (owner != null)
          {
            string parentSource = owner.source;
            List<string> words = new List<string>(sourceSegmentation.count);
            // Segment bounds are positions in the whole paragraph source, not relative to
            // charOffset.
            foreach (SegmentRange segment in sourceSegmentation)
              words.Add(parentSource.Substring(segment.lowerBound, segment.Length));
            return words;
          }
          else
            throw new Exception("Error: Sentence has no owner paragraph!");
        }
        else
          throw new Exception("Error: No segmentation found!");
      }
    }

    public bool exists(Predicate<SearchResult> criteria)
    {
      return results.Exists(criteria);
    }

    public SearchResult find(Predicate<SearchResult> criteria)
    {
      return results.Find(criteria);
    }

    public void applyAction(Predicate<SearchResult> criteria, Action<SearchResult> action)
    {
      foreach (SearchResult result in results)
      {
        if (criteria(result))
          action(result);
      }
    }

    public bool Integrate(SentenceResults other, bool prioritizeAPM)
    {
      // Merging happens only for an identical span; add skips duplicates, then the list is
      // re-sorted.
      if (charOffset == other.charOffset && charLength == other.charLength)
      {
        add(other);
        sort(prioritizeAPM);
        return true;
      }
      else
        return false;
    }

    internal List<DocumentResult> getMNResults(Predicate<DocumentResult> filter)
    {
      // For a result that is not a DocumentResult the null-conditional yields null, null > 1 is
      // false, and filter is never called for it.
      return results.Where((r) => r.isFullSegment && (r as DocumentResult)?.sourceSentenceCount > 1 && filter(r as DocumentResult)).Select((r) => r as DocumentResult).ToList();
    }

    internal bool containsNMTwin(DocumentResult mnResult)
    {
      return (getNMTwin(mnResult) != null);
    }

    internal DocumentResult getNMTwin(DocumentResult mnResult)
    {
      return results.FirstOrDefault((result) => (result is DocumentResult && (result as DocumentResult).isNMTwin(mnResult))) as DocumentResult;
    }

    internal SearchResult findContiguous(SearchResult first)
    {
      return results.Find((result) => result.GetType() == first.GetType() && first.isContiguous(result));
    }

    public void clear()
    {
      results.Clear();
    }

    internal void clear(Predicate<SearchResult> criteria)
    {
      results.RemoveAll(criteria);
    }

    internal void mergeBounds(SentenceResults second)
    {
      sourceSegmentation = SegmentBounds.merge(sourceSegmentation, second.sourceSegmentation, 0);
      // The span runs from this start to the second's end, e.g. offset 0 and a second at offset 11
      // with length 5 give length 16; mergeCount is not changed here.
      charLength = second.charOffset + second.charLength - charOffset;
      sourceNumberCount += second.sourceNumberCount;
    }

    internal void AdjustMaxTMMatches(int maximum)
    {
      int numberTMs = 0;
      List<SearchResult> toRemove = new List<SearchResult>();
      foreach (SearchResult result in results)
      {
        // Keeps the first maximum full-segment document results in list order, e.g. maximum 2 with
        // four such results drops the third and fourth; removal is deferred so the list is not
        // changed during the foreach.
        if (result is DocumentResult && result.isFullSegment)
        {
          if (++numberTMs > maximum)
            toRemove.Add(result);
        }
      }
      toRemove.ForEach((r) => results.Remove(r));
    }

    int compare(SearchResult r1, SearchResult r2, bool prioritizeAPM)
    {
      SearchResultPriority p1 = r1.getPriority();
      SearchResultPriority p2 = r2.getPriority();

      // Unless prioritizeAPM is set, APM and TextBase priorities are treated as equal, so the
      // per-result compare decides between them.
      if (!prioritizeAPM && p1 != p2)
      {
        if ((p1 == SearchResultPriority.APM || p1 == SearchResultPriority.TextBase) &&
            (p2 == SearchResultPriority.APM || p2 == SearchResultPriority.TextBase))
          p1 = p2;
      }

      // Lower priority values sort first.
      if (p1 != p2)
        return (int)p1 - (int)p2;
      else
        return r1.compare(r2, prioritizeAPM);
    }
  }
}
