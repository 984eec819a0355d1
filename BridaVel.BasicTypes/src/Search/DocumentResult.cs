/*
 * Base for search results that come from documents in a text base. It holds where the match sits
 * (text base, file, source and target sentence index and count), alignment flags, formatting and
 * tag scores, the matched source, context and metadata. compare ranks two full-segment document
 * results by match percent, then accuracy, then the sum of formatting and tag scores, then
 * priority, and leaves every other case to SearchResult. isContiguous and isNMTwin decide whether
 * two results come from the same place in the same file.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BridaVel.BasicTypes.Metadata;

namespace BridaVel.BasicTypes.Search
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class DocumentResult : SearchResult
    {
        /// <summary>
        /// Only the confirmed value is returned by getAccuracy here; subclasses can override
        /// getAccuracy to return other values.
        /// </summary>
        protected const int CONFIRMED_ALIGN_ACCURACY = 110;
        protected const int UNCONFIRMED_ALIGN_ACCURACY = 100;

        protected string mDocumentName;
        protected int mTextBaseId;
        protected int mFileNo;
        /// <summary>
        /// Sentence indexes are zero-based in memory; APMResult stores them plus one in its stream.
        /// </summary>
        protected int mSourceSentenceIndex;
        protected int mSourceSentenceCount;
        protected int mTargetSentenceIndex;
        protected int mTargetSentenceCount;
        protected bool mIsAligned;
        protected bool mIsConfirmed;
        protected bool mIsStrictMatch;
        protected float mFormattingScore;
        protected float mTagsScore;
        protected string mMatchedSource;
        protected ResultContext mResultContext;
        protected List<UDFValue> mMetadata;

        internal DocumentResult() { }

        public DocumentResult(int lBound, int uBound, string transl, bool isFullSeg, int matchedWords, float fuzzyMatch, FuzzyActions fuzzyActions,
                bool merged, bool isStemmed, string srcName, string docName, float fmtScore, float tagsScore, string matchedSource)
            : base(lBound, uBound, transl, isFullSeg, matchedWords, fuzzyMatch, fuzzyActions, merged, isStemmed, srcName)
        {
            mDocumentName = docName;
            mFormattingScore = fmtScore;
            mTagsScore = tagsScore;
            mMatchedSource = matchedSource;
        }

        public string documentName
        {
            get { return mDocumentName; }
        }

        public int textBaseId
        {
            get { return mTextBaseId; }
            set { mTextBaseId = value; }
        }

        public int fileNo
        {
            get { return mFileNo; }
            set { mFileNo = value; }
        }

        public int sourceSentenceIndex
        {
            get { return mSourceSentenceIndex; }
            set { mSourceSentenceIndex = value; }
        }

        public int sourceSentenceCount
        {
            get { return mSourceSentenceCount; }
            set { mSourceSentenceCount = value; }
        }

        public int targetSentenceIndex
        {
            get { return mTargetSentenceIndex; }
            set { mTargetSentenceIndex = value; }
        }

        public int targetSentenceCount
        {
            get { return mTargetSentenceCount; }
            set { mTargetSentenceCount = value; }
        }

        public bool isAligned
        {
            get { return mIsAligned; }
            set { mIsAligned = value; }
        }

        public bool isConfirmed
        {
            get { return mIsConfirmed; }
            set { mIsConfirmed = value; }
        }

        public bool isStrictMatch
        {
            get { return mIsStrictMatch; }
            set { mIsStrictMatch = value; }
        }

        public float FormattingScore
        {
            get { return mFormattingScore; }
            set { mFormattingScore = value; }
        }

        public float TagsScore
        {
            get { return mTagsScore; }
            set { mTagsScore = value; }
        }

        public string MatchedSource
        {
            get { return mMatchedSource; }
            set { mMatchedSource = value; }
        }

        public ResultContext context
        {
            get { return mResultContext; }
            set { mResultContext = value; }
        }

        public List<UDFValue> Metadata
        {
            get { return mMetadata; }
            set { mMetadata = value; }
        }

        /// <summary>
        /// Negative means this result sorts first, positive means other sorts first; each
        /// tie-breaker is reached only when the one before it is equal.
        /// </summary>
        public override int compare(SearchResult other, bool prioritizeApm)
        {
            if (other is DocumentResult)
            {
                // This is reference equality, so two distinct but identical results still go
                // through the comparisons below.
                if (this == other)
                    return 0;
                // When either result is a sub-segment, or other is not a DocumentResult, control
                // falls through to base.compare.
                if (isFullSegment && other.isFullSegment)
                {
                    // A higher match percent wins; for example, 98 against 95 returns -1, putting
                    // this result first.
                    float thisMatch = getMatchPercent(), otherMatch = ((DocumentResult)other).getMatchPercent();
                    if (thisMatch > otherMatch)
                        return -1;
                    else if (thisMatch < otherMatch)
                        return 1;

                    int thisAcc = getAccuracy(), otherAcc = ((DocumentResult)other).getAccuracy();
                    if (thisAcc > otherAcc)
                        return -1;
                    else if (thisAcc < otherAcc)
                        return 1;

                    // Formatting and tag scores are added together, so one high score can make up
                    // for a low one.
                    float thisBoost = FormattingScore + TagsScore, otherBoost = ((DocumentResult)other).FormattingScore + ((DocumentResult)other).TagsScore;
                    if (thisBoost > otherBoost)
                        return -1;
                    else if (thisBoost < otherBoost)
                        return 1;

                    if (getPriority() != other.getPriority())
                    {
                        // Without prioritizeApm, a TextBase result is placed before an APM result
                        // even when the enum order says otherwise.
                        if (!prioritizeApm)
                        {
                            if (getPriority() == SearchResultPriority.TextBase && other.getPriority() == SearchResultPriority.APM)
                                return -1;
                            else if (getPriority() == SearchResultPriority.APM && other.getPriority() == SearchResultPriority.TextBase)
                                return 1;
                        }
                        // Any other priority pair is ordered by the enum's integer values, with
                        // the lower value sorting first.
                        return (int)getPriority() - (int)other.getPriority();
                    }
                }
            }

            return base.compare(other, prioritizeApm);
        }

        /// <summary>
        /// The copy drops metadata and context, so a bare copy never shares those objects with the
        /// source result.
        /// </summary>
        public override SearchResult GetBareCopy()
        {
            DocumentResult copy = (DocumentResult)(base.GetBareCopy());
            copy.mMetadata = null;
            copy.mResultContext = null;
            return copy;
        }

        protected virtual float getMatchPercent()
        {
            return mFuzzyMatch;
        }

        protected virtual int getAccuracy()
        {
            return CONFIRMED_ALIGN_ACCURACY;
        }

        /// <summary>
        /// Two results are twins when both are full segments from the same text base, file and
        /// starting source sentence; target position and text are not compared.
        /// </summary>
        internal bool isNMTwin(DocumentResult other)
        {
            return mTextBaseId == other.mTextBaseId && mFullSeg && other.mFullSeg && mFileNo == other.mFileNo && mSourceSentenceIndex == other.mSourceSentenceIndex;
        }

        public override bool isContiguous(SearchResult other)
        {
            if (other is DocumentResult)
            {
                DocumentResult result = other as DocumentResult;
                // A result that carries any edit actions is never contiguous with this one,
                // whichever side calls.
                return mTextBaseId == result.mTextBaseId && mFileNo == result.mFileNo && mFullSeg && result.mFullSeg &&
                    (result.fuzzyActions == null || result.fuzzyActions.Count == 0);
            }
            return false;
        }
    }
}
