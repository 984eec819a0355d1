/*
 * Holds the search hits for one source paragraph as an ordered list of per-sentence result sets,
 * each tied to a character range of the source. Callers build it with addSentence and add, then
 * can run detectFakeFullMatches, DetectIncompleteNMResults and merge. Those steps demote
 * multi-sentence hits that do not cover their whole span, and fold sentences together when one hit
 * spans several of them, which shrinks the list. Every sort passes prioritizeAPM down to the
 * sentence. serialize and deserialize move the sentence list through a binary stream guarded by a
 * count check pattern.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BridaVel.BasicTypes.Segmentation;
using BridaVel.BasicTypes.Metadata;

namespace BridaVel.BasicTypes.Search
{
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class ParagraphResults : IEnumerable
    {
        public string source { get; set; }

        /// <summary>
        /// The merge steps treat entry i+1 as the sentence that follows entry i in the source.
        /// </summary>
        private List<SentenceResults> mSentenceResults;

        public ParagraphResults()
        {
            mSentenceResults = new List<SentenceResults>();
        }

        /// <summary>
        /// Builds results with one sentence spanning the whole source and a segmentation with one
        /// inclusive bound; e.g. sourceLength 20 gives offset 0, length 20 and bound 0..19.
        /// </summary>
        public static ParagraphResults createEmpty(int sourceLength)
        {
            var results = new ParagraphResults();
            var segmentation = new SegmentBounds(1);
            segmentation.addBound(0, sourceLength - 1);
            results.addSentence(0, sourceLength, segmentation, 0);

            return results;
        }

        #region Serialize/Deserialize

        /// <summary>
        /// Reads a count and its bitwise complement; if they disagree, nothing more is read and
        /// false is returned. Each sentence record holds a reserved int, an offset stored one
        /// higher, the length, and a string that is skipped, so source is not restored here. The
        /// sentence's own data follows. Sentences are appended through addSentence, so a record
        /// lying inside an earlier one throws.
        /// </summary>
        public bool deserialize(BinaryReader reader)
        {
            int count = reader.ReadInt32();

            if (~count == reader.ReadInt32()) // check pattern
            {
                for (int idx = 0; idx < count; idx++)
                {
                    reader.ReadInt32(); // integer section
                    // E.g. a stored 1 becomes offset 0, undoing the +1 written by serialize.
                    int offset = reader.ReadInt32() - 1; //backward compatibility with UTF-16
                    int length = reader.ReadInt32();
                    DeserializeUtil.skipString(reader);

                    addSentence(offset, length, null, 0).deserialize(reader);
                }

                return true;
            }
            else // error
                return false;
        }

        /// <summary>
        /// The layout must mirror deserialize: count, ~count, then for each sentence index+1,
        /// offset+1, length, the paragraph source string (written again for every sentence) and the
        /// sentence data.
        /// </summary>
        public void serialize(BinaryWriter writer)
        {
            int count = mSentenceResults.Count;

            writer.Write(count);
            writer.Write(~count); // check pattern

            for (int idx = 0; idx < mSentenceResults.Count; idx++)
            {
                SentenceResults sentenceResults = mSentenceResults[idx];

                writer.Write(idx + 1); // reserved for future use
                writer.Write(sentenceResults.charOffset + 1); // backward compatibility with UTF-16
                writer.Write(sentenceResults.charLength);
                SerializeUtil.writeString(writer, source);

                sentenceResults.serialize(writer);
            }
        }

        #endregion


        #region Properties

        public int sentenceCount
        {
            get { return mSentenceResults.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return mSentenceResults.GetEnumerator();
        }

        public SentenceResults this[int index]
        {
            get { return mSentenceResults[index]; }
        }

        /// <summary>
        /// Rebuilt on each read from the current sentences, with inclusive end positions; e.g.
        /// offset 4 and length 6 yield bound 4..9.
        /// </summary>
        public SegmentBounds bounds
        {
            get
            {
                SegmentBounds boundary = new SegmentBounds(mSentenceResults.Count);
                mSentenceResults.ForEach(s =>
                {
                    boundary.addBound(s.charOffset, s.charOffset + s.charLength - 1);
                });
                return boundary;
            }
        }


        /// <summary>
        /// Passed to every sentence sort, including the re-sorts done inside merge and
        /// DetectIncompleteNMResults, so set it before those calls.
        /// </summary>
        public bool prioritizeAPM { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Rejects only a range lying entirely inside an existing sentence, exact duplicates
        /// included. With [0,10) present, offset 2 length 3 throws, while offset 5 length 10 is
        /// accepted. The new sentence is appended at the end rather than placed by offset, and it
        /// keeps a reference to this paragraph.
        /// </summary>
        public SentenceResults addSentence(int offset, int length, SegmentBounds segmentation, int foundNumbers)
        {
            var existing = mSentenceResults.Find(s => s.charOffset <= offset && s.charOffset + s.charLength >= offset + length);
            if (existing != null)
                throw new Exception(String.Format("Duplicated or overlapping sentence found [{0}, {1}]", offset, offset + length - 1));

            var results = new SentenceResults(this, offset, length, segmentation, foundNumbers);

            mSentenceResults.Add(results);

            return results;
        }

        public void add(int index, SearchResult value)
        {
            mSentenceResults[index].add(value);
        }

        /// <summary>
        /// Replaces entry index with list1 and inserts list2 right after it, so every later index
        /// shifts by one.
        /// </summary>
        public void splitAt(int index, SentenceResults list1, SentenceResults list2, int leftBound, int rightBound)
        {
            mSentenceResults[index] = list1;
            mSentenceResults.Insert(index + 1, list2);
        }


        public void clear()
        {
            mSentenceResults.Clear();
        }

        public void sort()
        {
            foreach (var sentenceResult in mSentenceResults)
                sentenceResult.sort(prioritizeAPM);
        }

        public void sort(int index)
        {
            mSentenceResults[index].sort(prioritizeAPM);
        }

        /// <summary>
        /// Hands this paragraph to each sentence's bindResults; unbindResults undoes the binding
        /// sentence by sentence.
        /// </summary>
        public void bindResults()
        {
            mSentenceResults.ForEach(result => result.bindResults(this));
        }

        public void unbindResults()
        {
            mSentenceResults.ForEach(sentResults => sentResults.unbindResults());
        }

        /// <summary>
        /// A full-segment hit that comes from a document result spanning more than one source
        /// sentence is demoted to a subsegment. Its isFullSegment is cleared, fuzzyMatch is set to
        /// 1 and fuzzyActions are dropped, the same change addSubsegment makes. Hits flagged merged
        /// by merge are left alone.
        /// </summary>
        public void detectFakeFullMatches()
        {
            foreach (var sentenceResult in mSentenceResults)
                foreach (var result in sentenceResult)
                    if (result.isFullSegment && !result.merged)
                    {
                        var documentResult = result as DocumentResult;
                        if (documentResult != null && documentResult.sourceSentenceCount > 1)
                        {
                            result.isFullSegment = false;
                            result.fuzzyMatch = 1;
                            result.fuzzyActions = null;
                        }
                    }
        }


        /// <summary>
        /// Walks the sentences in order. Each result seen, either directly or as a twin found from
        /// an earlier sentence, goes into reviewed, so each multi-sentence group is checked once. A
        /// sentence is re-sorted when the check demotes any hit in the group started from it.
        /// </summary>
        public void DetectIncompleteNMResults()
        {
            var reviewed = new HashSet<object>();

            for (int sentIdx = 0; sentIdx < mSentenceResults.Count; sentIdx++)
            {
                var sentenceResults = mSentenceResults[sentIdx];

                var mnResults = sentenceResults.getMNResults(r => !reviewed.Contains(r));
                if (DetectIncompleteNMResults(mnResults, sentIdx, r =>
                    {
                        reviewed.Add(r);
                    }))
                    sentenceResults.sort(prioritizeAPM);
            }
        }

        /// <summary>
        /// Runs two passes and returns true when the paragraph ends up as a single sentence. In the
        /// first pass, for each sentence with multi-sentence hits, the longest valid one with
        /// fuzzyMatch 1 is chosen, and mergeMN folds into this sentence the following sentences
        /// that hit spans. Those sentences are removed, so the loop moves on to the next sentence
        /// that was not folded.
        /// </summary>
        public bool merge(bool termBaseSubsegments, bool textBaseSubsegments)
        {
            int sentIdx;

            for (sentIdx = 0; sentIdx < mSentenceResults.Count; sentIdx++)
            {
                var sentenceResult = mSentenceResults[sentIdx];

                var mnResults = sentenceResult.getMNResults(r => true);
                if (mnResults.Count > 0)
                {
                    var result = getLongestValidNM(sentIdx, mnResults);

                    if (result != null)
                        mergeMN(sentIdx, result, termBaseSubsegments, textBaseSubsegments);
                }
            }

            // The second pass restarts at the first sentence. After a join the index is not
            // advanced, so the combined sentence can absorb the next one too; e.g. three sentences
            // chained by contiguous hits collapse into one.
            sentIdx = 0;

            // try to merge contiguous sentences
            while (sentIdx < mSentenceResults.Count - 1)
            {
                // search a candidate
                DocumentResult firstResult = null;
                DocumentResult secondResult = null;

                // firstResult keeps the last result examined even when no partner is found, so the
                // merge test below also requires secondResult.
                foreach (var searchResult in mSentenceResults[sentIdx])
                {
                    firstResult = searchResult as DocumentResult;

                    // Only a full-segment document hit with fuzzyMatch 1 can start a join; the
                    // first one whose continuation is found in the next sentence is used.
                    if (firstResult != null && firstResult.isFullSegment && firstResult.fuzzyMatch == 1)
                    {
                        secondResult = mSentenceResults[sentIdx + 1].findContiguous(firstResult) as DocumentResult;
                        if (secondResult != null)
                            break;
                    }
                }

                // try to merge
                if (firstResult != null && secondResult != null)
                    mergeContiguous(sentIdx, firstResult, secondResult, termBaseSubsegments, textBaseSubsegments);
                else
                    sentIdx++;
            }

            // return "paragraph match" condition
            return mSentenceResults.Count == 1;
        }


        /// <summary>
        /// Collapses several sentences into a new paragraph whose single sentence spans
        /// 0..sourceLength and receives each sentence's results in order. With exactly one
        /// sentence, the same instance is returned instead of a copy. The new paragraph has no
        /// source and prioritizeAPM false.
        /// </summary>
        public ParagraphResults Flatten(int sourceLength)
        {
            if (mSentenceResults.Count == 1)
                return this;

            var mergedResults = new ParagraphResults();

            mergedResults.addSentence(0, sourceLength, null, 0);

            foreach (var sentenceResult in mSentenceResults)
            {
                mergedResults[0].add(sentenceResult);
            }

            return mergedResults;
        }


        /// <summary>
        /// Only the last sentence is touched: its full-segment hits that stop before the source end
        /// are stretched to sourceLength - 1; e.g. upperBound 40 with sourceLength 50 becomes 49.
        /// </summary>
        public void extendBounds(int sourceLength)
        {
            if (sentenceCount > 0)
            {
                var sentenceResult = mSentenceResults[sentenceCount - 1];

                foreach (var searchResult in sentenceResult)
                {
                    if (searchResult.isFullSegment && searchResult.upperBound < sourceLength - 1)
                        searchResult.upperBound = sourceLength - 1;
                }
            }
        }

        /// <summary>
        /// True only when one sentence remains and it holds at least one full-segment hit; merge's
        /// return value checks the count alone.
        /// </summary>
        public bool isParagraphMatch()
        {
            if (mSentenceResults.Count == 1)
                foreach (SearchResult result in mSentenceResults[0])
                    if (result.isFullSegment)
                        return true;

            return false;
        }


        /// <summary>
        /// Each sentence counts itself plus the sentences folded into it; e.g. mergeCount values 2
        /// and 0 give 3 + 1 = 4.
        /// </summary>
        public int getOriginalSentenceCount()
        {
            int count = 0;

            foreach (var sentenceResult in mSentenceResults)
                count += sentenceResult.mergeCount + 1;

            return count;
        }


        public int getSourceCharCount()
        {
            int count = 0;

            foreach (var sentenceResult in mSentenceResults)
                count += sentenceResult.sourceCharCount;

            return count;
        }

        public int getSourceWordCount()
        {
            int count = 0;

            foreach (var sentenceResult in mSentenceResults)
                count += sentenceResult.sourceWordCount;

            return count;
        }


        public IEnumerable<SearchResult> enumerateResults()
        {
            foreach (var sentenceResult in mSentenceResults)
                foreach (var result in sentenceResult)
                    yield return result;
        }



        #endregion

        /// <summary>
        /// Pairs sentences by index and requires equal counts. It stops at the first sentence whose
        /// Integrate fails and returns false, leaving the earlier sentences already integrated.
        /// </summary>
        public bool Integrate(ParagraphResults other)
        {
            if (sentenceCount == other.sentenceCount)
            {
                for (int idx = 0; idx < sentenceCount; idx++)
                    if (!mSentenceResults[idx].Integrate(other.mSentenceResults[idx], prioritizeAPM))
                        return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// For each metadata element on a document hit, fills the display name, rendered text and
        /// owner type from the definition with the matching ID. Elements without a definition are
        /// left unchanged, and a call with null definitions changes nothing.
        /// </summary>
        public void CompleteTMMetadata(UDFDefinitions definitions)
        {
            if (definitions != null)
            {
                // complete TM hits metadata
                foreach (var searchResult in enumerateResults())
                {
                    var documentResult = searchResult as DocumentResult;
                    var udf = documentResult != null ? documentResult.Metadata : null;
                    if (udf != null)
                        foreach (var udfElement in udf)
                        {
                            var definition = definitions.GetDefinition(udfElement.UDFDefinitionID);
                            if (definition != null)
                            {
                                udfElement.DisplayName = definition.Description;
                                udfElement.TextValue = definition.RenderValue(udfElement);
                                udfElement.OwnerType = definition.OwnerType;
                            }
                        }
                }
            }
        }

        /// <summary>
        /// True for an empty paragraph, since All holds when there are no elements; HasResults is
        /// false in that case.
        /// </summary>
        public bool IsNumeric()
        {
            return mSentenceResults.All(sentence => sentence.IsNumeric());
        }

        public bool HasResults()
        {
            return mSentenceResults.Exists(sentence => sentence.count > 0);
        }

        public void AdjustMaxTMMatches(int maximum)
        {
            mSentenceResults.ForEach(s => s.AdjustMaxTMMatches(maximum));
        }


        // Cache
        public int CacheSourceLength { get; set; }

        /// <summary>
        /// Joins sentence sentIdx+1 into sentIdx around the pair firstResult and secondResult.
        /// firstResult is widened to secondResult's end, its counts are summed, its flags are
        /// ANDed, and its texts are joined with the gap filled by spaces. The target's results are
        /// then rebuilt as firstResult plus the saved items, the next sentence is removed, and the
        /// target is re-sorted and its bounds merged.
        /// </summary>
        private void mergeContiguous(int sentIdx, DocumentResult firstResult, DocumentResult secondResult, bool termBaseSubsegments, bool textBaseSubsegments)
        {
            var target = mSentenceResults[sentIdx];
            var source = mSentenceResults[sentIdx + 1];

            // The gap between the target's inclusive end and the next offset; e.g. target 0..9 and
            // next offset 11 give 2.
            int spaces = source.charOffset - (target.charOffset + target.charLength - 1);

            firstResult.upperBound = secondResult.upperBound;
            firstResult.sourceSentenceCount += secondResult.sourceSentenceCount;
            firstResult.targetSentenceCount += secondResult.targetSentenceCount;
            firstResult.merged = true;
            firstResult.isAligned = firstResult.isAligned && secondResult.isAligned;
            firstResult.isConfirmed = firstResult.isConfirmed && secondResult.isConfirmed;
            firstResult.isStrictMatch = firstResult.isStrictMatch && secondResult.isStrictMatch;
            firstResult.translation = firstResult.translation + new String(' ', spaces) + secondResult.translation;
            firstResult.MatchedSource = firstResult.MatchedSource + new String(' ', spaces) + secondResult.MatchedSource;

            // Counts the next sentence and whatever had already been folded into it.
            target.mergeCount += source.mergeCount + 1;

            var saved = new List<SearchResult>();

            // Full-segment MT hits that have a continuation in the next sentence are extended and
            // kept. Other target results survive the clear below only if they are collected as
            // subsegments.
            mergeCompatibleResults(target, source, result => result is MTResult, result => saved.Add(result));

            if (termBaseSubsegments)
            {
                processResults(target, sr => sr is TermBaseResult, sr => addSubsegment(saved, sr));
                processResults(source, sr => sr is TermBaseResult, sr => addSubsegment(saved, sr));
            }

            if (textBaseSubsegments)
            {
                processResults(target, sr => sr is DocumentResult && sr != firstResult, sr => addSubsegment(saved, sr));
                processResults(source, sr => sr is DocumentResult && sr != secondResult, sr => addSubsegment(saved, sr));
            }

            target.clear();

            target.add(firstResult);
            saved.ForEach(result => target.add(result));

            // The next sentence goes, along with those of its results that were not saved,
            // secondResult included.
            mSentenceResults.RemoveAt(sentIdx + 1);

            target.sort(prioritizeAPM);

            target.mergeBounds(source);
        }

        /// <summary>
        /// For each full-segment result in first that mergeable accepts, looks for its continuation
        /// in second. When one is found, the result is widened to the continuation's end, and its
        /// translation, plus the matched source for document pairs, is joined with spaces for the
        /// gap. The result is then reported through addResult and the continuation is removed from
        /// second.
        /// </summary>
        private void mergeCompatibleResults(SentenceResults first, SentenceResults second, Predicate<SearchResult> mergeable, Action<SearchResult> addResult)
        {
            foreach (var searchResult in first)
            {
                if (searchResult.isFullSegment && mergeable(searchResult))
                {
                    var contiguous = second.findContiguous(searchResult);
                    if (contiguous != null)
                    {
                        // spaces
                        int spaces = contiguous.lowerBound - searchResult.upperBound;
                        searchResult.upperBound = contiguous.upperBound;
                        searchResult.merged = true;
                        searchResult.translation = searchResult.translation + new String(' ', spaces) + contiguous.translation;
                        if (searchResult is DocumentResult && contiguous is DocumentResult)
                            (searchResult as DocumentResult).MatchedSource = (searchResult as DocumentResult).MatchedSource + new String(' ', spaces) + (contiguous as DocumentResult).MatchedSource;
                        addResult(searchResult);
                        second.remove(contiguous);
                    }
                }
            }
        }


        /// <summary>
        /// Folds the sourceSentenceCount-1 sentences after sentIdx into it for the chosen hit. Each
        /// round reads index sentIdx+1 because RemoveAt shifts the next sentence there, and
        /// isValidNM has already checked that enough sentences exist. Twins of bestMN in later
        /// sentences are dropped, other document and term base hits become subsegments, and merged
        /// MT hits are saved once. At the end bestMN is the one full segment, stretched to the
        /// merged sentence's last character.
        /// </summary>
        private void mergeMN(int sentIdx, DocumentResult bestMN, bool termBaseSubsegments, bool textBaseSubsegments)
        {
            int count = bestMN.sourceSentenceCount;

            var target = mSentenceResults[sentIdx];

            // Assigned rather than added; e.g. a hit spanning 3 sentences gives 2.
            target.mergeCount = count - 1;

            var saved = new List<SearchResult>();

            if (termBaseSubsegments)
            {
                processResults(target, sr => sr is TermBaseResult, sr => addSubsegment(saved, sr));
            }

            if (textBaseSubsegments)
            {
                processResults(target, sr => sr is DocumentResult && sr != bestMN, sr => addSubsegment(saved, sr));
            }

            for (int i = 1; i < count; i++)
            {
                // The Contains check keeps an MT hit that is extended in several rounds from being
                // saved twice.
                mergeCompatibleResults(target, mSentenceResults[sentIdx + 1], result => result is MTResult, result => { if (!saved.Contains(result)) saved.Add(result); });

                if (termBaseSubsegments)
                {
                    processResults(mSentenceResults[sentIdx + 1], sr => sr is TermBaseResult, sr => addSubsegment(saved, sr));
                }

                if (textBaseSubsegments)
                {
                    processResults(mSentenceResults[sentIdx + 1], sr => sr is DocumentResult && !bestMN.isNMTwin(sr as DocumentResult), sr => addSubsegment(saved, sr));
                }

                target.mergeBounds(mSentenceResults[sentIdx + 1]);
                mSentenceResults.RemoveAt(sentIdx + 1);
            }

            target.clear();
            // Read after the loop, so it uses the bounds left by the mergeBounds calls.
            bestMN.upperBound = target.charOffset + target.charLength - 1;
            bestMN.merged = true;
            target.add(bestMN);
            saved.ForEach(result => target.add(result));
            target.sort(prioritizeAPM);
        }

        /// <summary>
        /// Demotes a hit to a subsegment, with the same field changes as the other demotions in
        /// this class, and collects it.
        /// </summary>
        private void addSubsegment(List<SearchResult> list, SearchResult result)
        {
            result.isFullSegment = false;
            result.fuzzyActions = null;
            result.fuzzyMatch = 1;
            list.Add(result);
        }

        private void processResults(SentenceResults source, Predicate<SearchResult> predicate, Action<SearchResult> action)
        {
            foreach (var searchResult in source)
            {
                if (predicate(searchResult))
                    action(searchResult);
            }
        }

        /// <summary>
        /// Nothing calls this.
        /// </summary>
        private void mergeTermBaseSubsegments(SentenceResults target, SentenceResults source)
        {
            bool needsSort = false;

            // merge TermBase subsegments
            foreach (var searchResult in source)
            {
                if (searchResult is TermBaseResult)
                {
                    searchResult.isFullSegment = false;
                    target.add(searchResult);
                    needsSort = true;
                }
            }

            if (needsSort)
                target.sort(prioritizeAPM);
        }

        /// <summary>
        /// For each candidate, gathers it and its twins from every later sentence, reporting each
        /// one to trackResult. A group with at least sourceSentenceCount members and no fuzzy
        /// member is left alone; otherwise every member is demoted. E.g. a hit spanning 3 sentences
        /// with a twin in only one later sentence gives a list of 2, fewer than 3, so both are
        /// demoted. Returns whether anything was demoted.
        /// </summary>
        private bool DetectIncompleteNMResults(IEnumerable<DocumentResult> mnResults, int index, Action<DocumentResult> trackResult)
        {
            int incompletes = 0;

            foreach (var documentResult in mnResults)
            {
                trackResult(documentResult);

                List<DocumentResult> list = new List<DocumentResult>();

                list.Add(documentResult);

                for (int i = index + 1; i < sentenceCount; i++)
                {
                    var nmResult = mSentenceResults[i].getNMTwin(documentResult);

                    if (nmResult != null)
                    {
                        list.Add(nmResult);
                        trackResult(nmResult);
                    }
                }

                if (list.Count >= documentResult.sourceSentenceCount && !list.Exists(r => r.isFuzzy()))
                    continue;

                foreach (DocumentResult result in list)
                {
                    result.isFullSegment = false;
                    result.fuzzyActions = null;
                    result.fuzzyMatch = 1;

                    incompletes++;
                }
            }

            return incompletes > 0;
        }

        /// <summary>
        /// Among hits with fuzzyMatch 1 that isValidNM accepts, picks the one with the greatest
        /// length, and the first one wins a tie because the comparison is strict. Returns null when
        /// none qualifies.
        /// </summary>
        private DocumentResult getLongestValidNM(int sentIndex, IEnumerable<DocumentResult> mnResults)
        {
            DocumentResult longestResult = null;
            int longestSrcLen = 0;

            foreach (var documentResult in mnResults)
            {
                if (documentResult.fuzzyMatch == 1 && isValidNM(sentIndex, documentResult) && documentResult.length > longestSrcLen)
                {
                    longestSrcLen = documentResult.length;
                    longestResult = documentResult;
                }
            }

            return longestResult;
        }

        /// <summary>
        /// The hit's span must fit in the list, and every following sentence it spans must contain
        /// its twin. E.g. sentIndex 2 and sourceSentenceCount 3 give end 5, which needs at least 5
        /// sentences and twins in sentences 3 and 4.
        /// </summary>
        private bool isValidNM(int sentIndex, DocumentResult target)
        {
            int count = mSentenceResults.Count;

            // check if NM is complete
            int end = sentIndex + target.sourceSentenceCount;
            if (end > count)
                return false;

            for (int i = sentIndex + 1; i < end; i++)
            {
                if (!mSentenceResults[i].containsNMTwin(target))
                    return false;
            }

            return true;
        }
    }
}
