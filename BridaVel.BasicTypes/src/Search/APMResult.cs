/*
 * Represents a search result taken from a document that also records who translated and revised
 * the unit, when they did so, a status byte, and the source and target context around it. It
 * builds on DocumentResult and sets its own color, priority and contiguity rule. writeDetails
 * writes the base part and then this class's fields; readDetails reads those fields in the same
 * order. Because the stream is a flat run of strings, floats, doubles and integers, any change to
 * one side must be mirrored on the other.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace BridaVel.BasicTypes.Search
{
    [Serializable]
    [ClassInterface(ClassInterfaceType.None)]
    public class APMResult : DocumentResult
    {
        private string mTranslator;
        private string mRevisor;
        private DateTime mTranslateDate;
        private DateTime mReviseDate;
        private byte mStatus;

        internal APMResult() { }

        /// <summary>
        /// The base constructor takes matchedWords before fuzzyMatch, which is the reverse of the
        /// order in this signature, so keep the arguments lined up by name when editing.
        /// </summary>
        public APMResult(int lBound, int uBound, string transl, bool isFullSeg, float fuzzyMatch, FuzzyActions fuzzyActions,
                    int matchedWords, bool merged, bool isStemmed, string srcName, string docName, float fmtScore, float tagsScore, string matchedSource,
                    string translator, string revisor, DateTime translDate, DateTime reviseDate, byte status)
            : base(lBound, uBound, transl, isFullSeg, matchedWords, fuzzyMatch, fuzzyActions, merged, isStemmed, srcName, docName, fmtScore, tagsScore, matchedSource)
        {
            mTranslator = translator;
            mRevisor = revisor;
            mTranslateDate = translDate;
            mReviseDate = reviseDate;
            mStatus = status;
        }

        public override byte getSourceType()
        {
            return SearchResultSource.APM;
        }

        public override Color getDefaultColor()
        {
            // A full-segment result is green when isFuzzy() reports a fuzzy match and olive
            // otherwise; any partial result is gray.
            return isFullSegment ? (isFuzzy() ? Color.Green : Color.Olive) : Color.Gray;
        }

        public override SearchResultPriority getPriority()
        {
            // Full segments rank at APM priority, and sub-segment hits drop to the text-base
            // sub-segment priority that DocumentResult.compare falls back on.
            return isFullSegment ? SearchResultPriority.APM : SearchResultPriority.TextBaseSubSegment;
        }

        public override bool isContiguous(SearchResult other)
        {
            // On top of the base rule, the other result must start strictly after this one and no
            // later than this result's last source sentence. For example, index 4 with count 3
            // gives lastUpperBound 6, so other indexes 5 and 6 pass, while 4 and 7 fail.
            if (base.isContiguous(other))
            {
                DocumentResult apm = other as DocumentResult;
                int lastUpperBound = mSourceSentenceIndex + mSourceSentenceCount - 1;
                return mSourceSentenceIndex < apm.sourceSentenceIndex && apm.sourceSentenceIndex <= lastUpperBound;
            }
            return false;
        }

        /// <summary>
        /// MemoryId, DocumentId and TranslationUnitId are not touched by readDetails or
        /// writeDetails, so they do not travel through the binary stream.
        /// </summary>
        public int MemoryId { get; set; }
        public int DocumentId { get; set; }
        public int TranslationUnitId { get; set; }
        public string SourceContext { get; set; }
        public string TargetContext { get; set; }

        protected override void readDetails(BinaryReader reader)
        {
            mDocumentName = DeserializeUtil.readString(reader);
            mTranslator = DeserializeUtil.readString(reader);
            mRevisor = DeserializeUtil.readString(reader);
            // This float slot holds the fuzzyMatch value that writeDetails writes. It is read only
            // to keep the reader in step, and its value is dropped.
            reader.ReadSingle();
            mStatus = reader.ReadByte();
            // Dates are stored as OLE Automation doubles, so ToOADate on write and FromOADate on
            // read must stay paired.
            mTranslateDate = DateTime.FromOADate(reader.ReadDouble());
            mReviseDate = DateTime.FromOADate(reader.ReadDouble());
            mFormattingScore = reader.ReadSingle();
            mTagsScore = reader.ReadSingle();
            SourceContext = DeserializeUtil.readString(reader);
            TargetContext = DeserializeUtil.readString(reader);
            mTextBaseId = reader.ReadInt32();
            mFileNo = reader.ReadInt32();
            // Sentence indexes are stored plus one. One is subtracted when they are read back.
            mSourceSentenceIndex = reader.ReadInt32() - 1;
            mSourceSentenceCount = reader.ReadInt32();
            mTargetSentenceIndex = reader.ReadInt32() - 1;
            mTargetSentenceCount = reader.ReadInt32();
        }

        protected override void writeDetails(BinaryWriter writer)
        {
            // The base part goes first, and the fields below follow in exactly the order
            // readDetails consumes them.
            base.writeDetails(writer);

            SerializeUtil.writeString(writer, mDocumentName);
            SerializeUtil.writeString(writer, mTranslator);
            SerializeUtil.writeString(writer, mRevisor);
            writer.Write(fuzzyMatch);
            writer.Write(mStatus);
            writer.Write(mTranslateDate.ToOADate());
            writer.Write(mReviseDate.ToOADate());
            writer.Write(mFormattingScore);
            writer.Write(mTagsScore);
            SerializeUtil.writeString(writer, SourceContext);
            SerializeUtil.writeString(writer, TargetContext);
            writer.Write(mTextBaseId);
            writer.Write(mFileNo);
            writer.Write(mSourceSentenceIndex + 1);
            writer.Write(mSourceSentenceCount);
            writer.Write(mTargetSentenceIndex + 1);
            writer.Write(mTargetSentenceCount);
        }
    }
}
