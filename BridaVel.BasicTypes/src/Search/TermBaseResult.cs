/*
 * Describes a search result taken from a term base, adding term and group IDs, frequency, display
 * sequence, status and stemmed text to the base result. Full-segment and subsegment hits get
 * different priorities. Within one priority, results rank by status tag, then by the base
 * comparison, then non-stemmed before stemmed. writeDetails and readDetails share one field
 * layout, including an Int32 slot written as 0.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BridaVel.BasicTypes.TermBase;


namespace BridaVel.BasicTypes.Search
{
  [Serializable, DataContract, ClassInterface(ClassInterfaceType.None)]
  public class TermBaseResult : SearchResult
  {
    /// <summary>
    /// Private fields carry DataMember so data-contract serialization includes them.
    /// </summary>
    [DataMember]
    int mTermBaseId;
    [DataMember]
    int mTermGroupId;
    [DataMember]
    int mSourceTermId;
    [DataMember]
    int mTargetTermId;
    [DataMember]
    int mFrequency;
    [DataMember]
    int mDisplaySeq;
    [DataMember]
    int mStatus;
    [DataMember]
    string mStemmedText;

    /// <summary>
    /// Used by SearchResultDeserializer, which then fills the fields through deserialize.
    /// </summary>
    internal TermBaseResult() { }

    public TermBaseResult(int lBound, int uBound, string transl, bool isFullSeg, float fuzzyMatch,
                           FuzzyActions fuzzyActions, int matchedWords, bool merged, bool isStemmed, string srcName,
                           int termbaseId, int termGroupId, int srcTermId, int trgTermId, int freq, int dispSeq,
                           int status, string stemmedText) :
                           base(lBound, uBound, transl, isFullSeg,
                                matchedWords, fuzzyMatch, fuzzyActions,
                                merged, isStemmed, srcName)
    {
      mTermBaseId = termbaseId;
      mTermGroupId = termGroupId;
      mSourceTermId = srcTermId;
      mTargetTermId = trgTermId;
      mFrequency = freq;
      mDisplaySeq = dispSeq;
      mStatus = status;
      mStemmedText = stemmedText;
    }

    public override byte getSourceType()
    {
      return SearchResultSource.TermBase;
    }

    public override Color getDefaultColor()
    {
      return isStemmed ? Color.Maroon : Color.Blue;
    }

    public int termBaseId
    {
      get { return mTermBaseId; }
      set { mTermBaseId = value; }
    }

    public int termGroupId
    {
      get { return mTermGroupId; }
      set { mTermGroupId = value; }
    }

    public int sourceTermId
    {
      get { return mSourceTermId; }
      set { mSourceTermId = value; }
    }

    public int targetTermId
    {
      get { return mTargetTermId; }
      set { mTargetTermId = value; }
    }

    public int frequency
    {
      get { return mFrequency; }
      set { mFrequency = value; }
    }

    public int displaySeq
    {
      get { return mDisplaySeq; }
      set { mDisplaySeq = value; }
    }

    public int status
    {
      get { return mStatus; }
      set { mStatus = value; }
    }

    public string stemmedText
    {
      get { return mStemmedText; }
      set { mStemmedText = value; }
    }

    public override SearchResultPriority getPriority()
    {
      return mFullSeg ? SearchResultPriority.TermBase : SearchResultPriority.TermBaseSubSegment;
    }

    public override int compare(SearchResult other, bool prioritizeApm)
    {
      if (other is TermBaseResult && getPriority() == other.getPriority())
      {
        // Other minus this puts higher accuracy first, e.g. this Prefered (100) against other
        // Accepted (10) gives -90, so this sorts earlier.
        int accuracyCompare = getTagAccuracy((other as TermBaseResult).mStatus) - getTagAccuracy(mStatus);
        if (accuracyCompare != 0)
          return accuracyCompare;
        int segmentCompare = base.compare(other, prioritizeApm);
        if (segmentCompare != 0)
          return segmentCompare;
        // Non-stemmed wins a tie: this stemmed and other not gives 1 - 0 = 1, so this sorts later.
        return (other.isStemmed ? 0 : 1) - (isStemmed ? 0 : 1);
      }
      else
        return base.compare(other, prioritizeApm);
    }

    protected override void readDetails(BinaryReader reader)
    {
      mTermBaseId = reader.ReadInt32();
      mTermGroupId = reader.ReadInt32();
      mSourceTermId = reader.ReadInt32();
      mTargetTermId = reader.ReadInt32();
      // Discards the slot that writeDetails fills with 0.
      reader.ReadInt32();
      mFrequency = reader.ReadInt32();
      mDisplaySeq = reader.ReadInt32();
      mStatus = reader.ReadInt32();
      mStemmedText = DeserializeUtil.readString(reader);
    }

    protected override void writeDetails(BinaryWriter writer)
    {
      // Base fields go first, then these in exactly the order readDetails reads them.
      base.writeDetails(writer);
      writer.Write(mTermBaseId);
      writer.Write(mTermGroupId);
      writer.Write(mSourceTermId);
      writer.Write(mTargetTermId);
      writer.Write(0);
      writer.Write(mFrequency);
      writer.Write(mDisplaySeq);
      writer.Write(mStatus);
      SerializeUtil.writeString(writer, mStemmedText);
    }

    int getTagAccuracy(int tags)
    {
      // A status equal to none of the three constants scores 0.
      switch (tags)
      {
        case Tags.Prefered: return 100;
        case Tags.Accepted: return 10;
        case Tags.Temporary: return 1;
        default: return 0;
      }
    }
  }
}
