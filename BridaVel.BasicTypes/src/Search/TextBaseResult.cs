/*
 * Describes a search result from a text base of aligned documents, adding alignment ID,
 * placeables, source word, language codes and offsets to the document result. Display color and
 * accuracy follow the match state, and isContiguous also requires sentence ranges that touch.
 * writeDetails and readDetails share one binary layout: sentence indexes are stored one-based, an
 * Int32 slot follows the text base ID, and a count-prefixed list of user-defined field values
 * comes last.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using BridaVel.BasicTypes.Metadata;


namespace BridaVel.BasicTypes.Search
{
  [Serializable, ClassInterface(ClassInterfaceType.None)]
  public class TextBaseResult : DocumentResult
  {
    #region member variables

    protected int mSourceWord;
    protected int mPlaceables;
    protected int mAlignmentId;

    #endregion

    #region constructors

    /// <summary>
    /// Used by SearchResultDeserializer before deserialize fills the fields.
    /// </summary>
    internal TextBaseResult() { }

    public TextBaseResult(int lBound, int uBound, string transl, bool isFullSeg,
                          float fuzzyMatch, FuzzyActions fuzzyActions, int matchedWords, bool merged,
                          bool isStemmed, string srcName, string docName, float fmtScore, float tagsScore,
                          string matchedSource, int textbaseId, int fileNo, int alignmentId, int srcSentcIndex,
                          int srcSentcCount, int trgSentcIndex, int trgSentcCount, int sourceWord,
                          int placeables, bool isALigned, bool isConfirmed, bool isStrict) :
                          base(lBound, uBound, transl, isFullSeg,
                               matchedWords, fuzzyMatch, fuzzyActions, merged,
                               isStemmed, srcName, docName, fmtScore, tagsScore, matchedSource)
    {
      mTextBaseId = textbaseId;
      mFileNo = fileNo;
      mSourceSentenceIndex = srcSentcIndex;
      mSourceSentenceCount = srcSentcCount;
      mTargetSentenceIndex = trgSentcIndex;
      mTargetSentenceCount = trgSentcCount;
      mSourceWord = sourceWord;
      mIsAligned = isALigned;
      mIsConfirmed = isConfirmed;
      mIsStrictMatch = isStrict;
      mAlignmentId = alignmentId;
      mPlaceables = placeables;
    }

    #endregion

    #region SearchResult

    public override byte getSourceType()
    {
      return SearchResultSource.TextBase;
    }

    public override Color getDefaultColor()
    {
      // Among full-segment results, fuzzy outranks confirmed, which outranks aligned; every
      // subsegment result is gray.
      if (isFullSegment)
      {
        if (isFuzzy())
          return Color.Green;
        else if (isConfirmed)
          return Color.Purple;
        else if (isAligned)
          return Color.Teal;
        else
          return Color.Gray;
      }
      else
        return Color.Gray;
    }

    #endregion

    #region accessors

    public int alignmentId
    {
      get { return mAlignmentId; }
      set { mAlignmentId = value; }
    }

    public int Placeables
    {
      get { return mPlaceables; }
      set { mPlaceables = value; }
    }

    /// <summary>
    /// These four properties are not part of the binary layout, so a deserialized result has them
    /// at 0.
    /// </summary>
    public int SourceLanguageCode { get; set; }
    public int TargetLanguageCode { get; set; }

    public int SourceOffset { get; set; }
    public int SourceLength { get; set; }

    #endregion

    #region priority

    public override SearchResultPriority getPriority()
    {
      return mFullSeg ? SearchResultPriority.TextBase : SearchResultPriority.TextBaseSubSegment;
    }

    public override bool isContiguous(SearchResult other)
    {
      // Source sentences must continue without a gap, e.g. index 3 and count 2 require the other
      // to start at sentence 5.
      return base.isContiguous(other) && mSourceSentenceIndex + mSourceSentenceCount == (other as DocumentResult).sourceSentenceIndex;
    }

    protected override float getMatchPercent()
    {
      return mFuzzyMatch;
    }

    protected override int getAccuracy()
    {
      // Only confirmation chooses between the two accuracy constants.
      return (mIsConfirmed) ? CONFIRMED_ALIGN_ACCURACY : UNCONFIRMED_ALIGN_ACCURACY;
    }

    #endregion

    #region serialization

    protected override void readDetails(BinaryReader reader)
    {
      mTextBaseId = reader.ReadInt32();
      // Discards the slot writeDetails fills with 0.
      reader.ReadInt32();
      mDocumentName = DeserializeUtil.readString(reader);
      mFileNo = reader.ReadInt32();
      mAlignmentId = reader.ReadInt32();
      // Stored one-based, so a stored 1 becomes index 0.
      mSourceSentenceIndex = reader.ReadInt32() - 1;
      mSourceSentenceCount = reader.ReadInt32();
      mTargetSentenceIndex = reader.ReadInt32() - 1;
      mTargetSentenceCount = reader.ReadInt32();
      reader.ReadInt32();
      mIsAligned = reader.ReadBoolean();
      mIsConfirmed = reader.ReadBoolean();
      mIsStrictMatch = reader.ReadBoolean();
      mPlaceables = reader.ReadInt32();
      mFormattingScore = reader.ReadSingle();
      mTagsScore = reader.ReadSingle();
      // Metadata is read last, matching writeMetadata at the end of writeDetails.
      readMetadata(reader);
    }

    protected override void writeDetails(BinaryWriter writer)
    {
      // Base fields first; the rest must mirror readDetails slot for slot.
      base.writeDetails(writer);
      writer.Write(mTextBaseId);
      writer.Write(0);
      SerializeUtil.writeString(writer, mDocumentName);
      writer.Write(mFileNo);
      writer.Write(mAlignmentId);
      // Sentence indexes are written plus one; readDetails subtracts one when reading them back.
      writer.Write(mSourceSentenceIndex + 1);
      writer.Write(mSourceSentenceCount);
      writer.Write(mTargetSentenceIndex + 1);
      writer.Write(mTargetSentenceCount);
      writer.Write(mSourceWord);
      writer.Write(mIsAligned);
      writer.Write(mIsConfirmed);
      writer.Write(mIsStrictMatch);
      writer.Write(mPlaceables);
      writer.Write(mFormattingScore);
      writer.Write(mTagsScore);
      writeMetadata(writer);
    }

    void readMetadata(BinaryReader reader)
    {
      int valueCount = reader.ReadInt32();
      // A count of 0 or less sets mMetadata to null, so an empty list and null both come back as
      // null.
      if (valueCount > 0)
      {
        mMetadata = new List<UDFValue>();
        for (int i = 0; i < valueCount; i++)
        {
          UDFValue value = new UDFValue();
          // Each value is read as definition ID, integer, text, then an OLE Automation date, in
          // that fixed order.
          value.UDFDefinitionID = reader.ReadInt32();
          value.IntValue = reader.ReadInt32();
          value.TextValue = DeserializeUtil.readString(reader);
          // FromOADate throws on a double outside the range it accepts.
          value.DateValue = DateTime.FromOADate(reader.ReadDouble());

          mMetadata.Add(value);
        }
      }
      else
        mMetadata = null;
    }

    void writeMetadata(BinaryWriter writer)
    {
      // Null writes a bare count of 0, which readMetadata turns back into null.
      if (mMetadata != null)
      {
        writer.Write(mMetadata.Count);
        foreach (UDFValue value in mMetadata)
        {
          writer.Write(value.UDFDefinitionID);
          writer.Write(value.IntValue);
          SerializeUtil.writeString(writer, value.TextValue);
          writer.Write(value.DateValue.ToOADate());
        }
      }
      else
        writer.Write(0);
    }

    #endregion
  }
}
