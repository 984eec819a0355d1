/*
 * Base type for one search hit: a span of the owning sentence's source text, given by inclusive
 * character bounds, with its translation, match score, fuzzy edits and penalties. Subclasses
 * supply the source type, display color, priority and extra details, which fit into a fixed binary
 * layout written by serialize and read back by deserialize. SearchResultComparer sorts by priority
 * and then by the virtual compare, which puts full-segment results first, then orders by position,
 * then by index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using BridaVel.BasicTypes.Segmentation;

namespace BridaVel.BasicTypes.Search
{
	[ClassInterface( ClassInterfaceType.None )]
	[DataContract]
	[Serializable]
	public abstract class SearchResult
	{
		/// <summary>
		/// Data-contract serialization covers all these fields, including owner, server name and
		/// index, which the binary serialize method does not write.
		/// </summary>
		[DataMember]
		protected SentenceResults mOwner;
		[DataMember]
		protected int mLBound;
		[DataMember]
		protected int mUBound;
		[DataMember]
		protected string mTransl;
		[DataMember]
		protected bool mFullSeg;
		[DataMember]
		protected int mWordsMatched;
		[DataMember]
		protected float mFuzzyMatch;
		[DataMember]
		protected FuzzyActions mFuzzyActions;
		[DataMember]
		protected List<ResultPenalty> mPenalties;
		[DataMember]
		protected bool mMerged;
		[DataMember]
		protected bool mStemmed;
		[DataMember]
		protected string mSourceName;
		[DataMember]
		protected string mServerName;
		[DataMember]
		protected int mIndex;
        
		public abstract byte getSourceType();
		public abstract Color getDefaultColor();
		public abstract SearchResultPriority getPriority();

		protected abstract void readDetails( BinaryReader reader );

		internal SearchResult()
		{
			// index starts at -1 in both constructors, and compare uses it as the last
			// tie-breaker.
			this.mIndex = -1;
		}
	
		public SearchResult( int lBound, int uBound, string transl, bool isFullSeg,
							int matchedWords, float fuzzyMatch, FuzzyActions fuzzyActions,
							bool merged, bool isStemmed, string srcName )
		{
			this.mLBound = lBound;
			this.mUBound = uBound;
			this.mTransl = transl;
			this.mFullSeg = isFullSeg;
			this.mWordsMatched = matchedWords;
			this.mFuzzyMatch = fuzzyMatch;
			this.mFuzzyActions = fuzzyActions;
			this.mStemmed = isStemmed;
			this.mMerged = merged;
			this.mSourceName = srcName;
			this.mIndex = -1;
		}

		public SentenceResults owner 
		{ 
			get
			{
				return this.mOwner;
			}
			
			set
			{
				this.mOwner = value;
			}
		}

		public int lowerBound
		{
			get
			{
				return this.mLBound;
			}

			set 
			{ 
				this.mLBound = value;
			}
		}

		public int upperBound
		{
			get
			{
				return this.mUBound;
			}

			set
			{
				this.mUBound = value;
			}
		}

		public int length
		{
			get
			{ 
				// Bounds are inclusive: lBound 3 and uBound 7 give length 5. The setter keeps
				// lBound and moves uBound, so setting length 5 with lBound 3 sets uBound to 7.
				return this.mUBound - this.mLBound + 1;
			}

			set
			{ 
				this.mUBound = this.mLBound + value - 1;
			}
		}

		public string source
		{
			get
			{
				// Without an owner the result is empty. A full-segment hit returns the owner's
				// whole source, while a partial one cuts its span out of the owner's owner's
				// source. A span past that text gives an empty string, e.g. bounds 2..4 on "abc".
				if ( this.mOwner != null ) {
					if ( this.mFullSeg ) {
						return this.mOwner.source;
					}
					else {
						string ownerStr = this.mOwner.owner?.source ?? string.Empty;
						if ( this.mLBound >= 0 && this.mUBound < ownerStr.Length )
							return ownerStr.Substring( this.mLBound, this.length );
					}
				}
				return string.Empty;
			}
		}

		public string translation
		{
			get
			{
				return this.mTransl;
			}

			set
			{
				this.mTransl = value;
			}
		}
		
		public bool isFullSegment
		{
			get
			{
				return this.mFullSeg;
			}

			set
			{
				this.mFullSeg = value;
			}
		}

		public int wordsMatched
		{
			get
			{
				return this.mWordsMatched;
			}

			set
			{
				this.mWordsMatched = value;
			}
		}
		
		public float fuzzyMatch
		{
			get
			{
				return this.mFuzzyMatch;
			}

			set
			{
				this.mFuzzyMatch = value;
			}
		}

		public FuzzyActions fuzzyActions
		{
			get
			{
				return this.mFuzzyActions;
			}

			set 
			{
				this.mFuzzyActions = value;
			}
		}

		public IList<ResultPenalty> Penalties
		{
			get 
			{
				return this.mPenalties;
			}
			
			set 
			{
				// The value must be a List<ResultPenalty> or null; any other IList fails the cast.
				this.mPenalties = ( List<ResultPenalty> ) value;
			}
		}

		public void addPenalty( ResultPenalty value )
		{
			// The list is created on the first added penalty.
			if ( this.mPenalties == null )
				this.mPenalties = new List<ResultPenalty>();
			this.mPenalties.Add( value );
		}

		public int index
		{
			get
			{
				return this.mIndex;
			}

			set
			{
				this.mIndex = value;
			}
		}
		
		public bool merged
		{
			get
			{
				return this.mMerged;
			}
			
			set
			{
				this.mMerged = value;
			}
		}

		public bool isStemmed 
		{
			get
			{
				return this.mStemmed;
			}

			set
			{
				this.mStemmed = value;
			}
		}

		public string sourceName 
		{
			get
			{
				return this.mSourceName;
			}

			set
			{
				this.mSourceName = value;
			}
		}

		public string ServerName 
		{
			get
			{
				return this.mServerName;
			}

			set
			{
				this.mServerName = value;
			}
		}

		public string SourceFullPath
		{
			get
			{ 
				// Joins server and source name with a backslash, so "srv" and "tm" give "srv\tm";
				// without a server name, only the source name is returned.
				if ( ! string.IsNullOrEmpty( this.mServerName ) )
					return string.Format( "{0}\\{1}", this.mServerName, this.mSourceName );
				return this.mSourceName;
			}
		}

		public virtual int compare( SearchResult other, bool prioritizeApm )
		{
			// A negative result means this sorts first.
			if  ( other == this )
				return 0;

			// full segment results come before partial ones
			if ( this.isFullSegment != other.isFullSegment ) {
				return this.isFullSegment ? -1 : 1;
			}

			// results from termbase or textbase are ordered by match position
			if ( this.lowerBound != other.lowerBound )
				return this.lowerBound - other.lowerBound;
			
			// # The lower bound & upper bound of this instance could be the 
			// # same as they correspond to an specific offset 
			return this.index - other.index;
		}

		public virtual bool isContiguous( SearchResult other )
		{
			return false;
		}

		public bool contains( int offset )
		{
			return this.mLBound <= offset && offset <= this.mUBound;
		}

		public bool intercepts( SearchResult other )
		{
			// True when the two inclusive ranges share any offset, e.g. 2..5 and 5..9 meet at 5;
			// the last two checks catch one range inside the other, e.g. 0..10 and 3..4.
			return other.contains( this.mLBound ) || other.contains( this.mUBound ) || this.contains( other.mLBound ) || this.contains( other.mUBound );
		}

		public void serialize( System.IO.BinaryWriter writer )
		{
			// deserialize does not read this source-type byte, so the caller must consume it
			// first. Bounds are written as a one-based start and a length: lBound 4 and uBound 6
			// go out as 5 and 3.
			writer.Write( this.getSourceType() );
			writer.Write( ! this.mFullSeg );
			SerializeUtil.writeString( writer, this.mTransl );
			writer.Write( this.mLBound + 1 );
			writer.Write( this.length );
			writer.Write( this.mWordsMatched );
			writer.Write( this.mFuzzyMatch );
			SerializeUtil.writeString( writer, this.mSourceName );
			// An empty fuzzy-action or penalty list is written as a false flag with no data after
			// it.
			bool writeFuzzyActions = ( this.mFuzzyActions != null && this.mFuzzyActions.Count > 0 );
			writer.Write( writeFuzzyActions );
			if ( writeFuzzyActions ) {
				this.mFuzzyActions.serialize( writer );
			}
			// This details flag is always true. deserialize skips one byte before readDetails,
			// matching the source-type byte that the base writeDetails writes, so an override must
			// still emit one byte ahead of the data that readDetails reads.
			writer.Write( true );
			this.writeDetails( writer );
			writer.Write( this.mMerged );
			writer.Write( this.mStemmed );
			bool writePenalties = ( this.mPenalties != null && this.mPenalties.Count > 0 );
			writer.Write( writePenalties );
			if ( writePenalties ) {
				writer.Write( this.mPenalties.Count );
				this.mPenalties.ForEach( delegate( ResultPenalty p ) { p.serialize( writer ); } );
			}
		}

		public void deserialize( System.IO.BinaryReader reader )
		{
			this.mFullSeg = ! reader.ReadBoolean();
			this.mTransl = DeserializeUtil.readString( reader );
			// Reverses the encoding in serialize: 5 and 3 give lBound 4 and uBound 3 + 4 - 1 = 6.
			this.mLBound = reader.ReadInt32() - 1;
			this.mUBound = reader.ReadInt32();
			this.mUBound += this.mLBound - 1;
			this.mWordsMatched = reader.ReadInt32();
			this.mFuzzyMatch = reader.ReadSingle();
			this.mSourceName = DeserializeUtil.readString( reader );
			bool readFuzzyActions = reader.ReadBoolean();
			if ( readFuzzyActions ) {
				this.mFuzzyActions = new FuzzyActions();
				this.mFuzzyActions.deserialize( reader );
			}
			else {
				this.mFuzzyActions = null;
			}
			bool readDetails = reader.ReadBoolean();
			if ( readDetails ) {
				reader.ReadByte(); // not used anymore
				this.readDetails( reader );
			}
			this.mMerged = reader.ReadBoolean();
			this.mStemmed = reader.ReadBoolean();

			bool readPenalties = reader.ReadBoolean();
			if ( readPenalties ) {
				this.readPenalties( reader );
			}
		}

		public virtual SearchResult GetBareCopy()
		{
			// Shallow copy that keeps bounds, flags, score, names and index, and clears owner,
			// fuzzy actions, penalties and translation, so the copy shares no list with the
			// original.
			SearchResult clone = ( SearchResult ) this.MemberwiseClone();
			clone.mOwner = null;
			clone.mFuzzyActions = null;
			clone.mPenalties = null;
			clone.mTransl = null;
			return clone;
		}
		
		public bool isFuzzy()
		{
			return ( this.mFuzzyActions != null && this.mFuzzyActions.Count > 0 );
		}
		
		private void readPenalties( BinaryReader reader )
		{
			this.mPenalties = new List<ResultPenalty>();
			int count = reader.ReadInt32();
			for ( int i = 0; i < count; i++ ) {
				ResultPenalty penalty = new ResultPenalty();
				penalty.deserialize( reader );
				this.mPenalties.Add( penalty );
			}
		}

		protected virtual void writeDetails( BinaryWriter writer )
		{
			// By default the details are only the source-type byte again.
			writer.Write( this.getSourceType() );
		}

		public string matchAsString( string fmtStr )
		{
			// The score is scaled by 100 before formatting, so 0.5 with "{0}%" gives "50%".
			return string.Format( fmtStr, this.mFuzzyMatch * 100 );
		}

		public bool HasPenalties()
		{
			return ( this.mPenalties != null && this.mPenalties.Count > 0 );
		}

		public int GetSourceCharsMatched()
		{
			// Stays 0 when there is no owner or no source segmentation.
			int cmatched = 0;
			if ( this.mOwner != null ) {
				SegmentBounds bounds = this.mOwner.sourceSegmentation;
				if ( bounds != null ) {
					foreach ( SegmentRange range in bounds ) {
						// Adds the full length of every source segment that overlaps this result's
						// range, not only the matched characters.
						if ( range.lowerBound <= this.upperBound && range.upperBound >= this.lowerBound )
							cmatched += range.Length;
					}
				}
			}
			return cmatched;
		}
		
	}

	//////////////////////////////////////////////////////////////

	/// <summary>
	/// Performs comparison between two SearchResult objects 
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
	[Serializable]
	internal class SearchResultComparer: IComparer<SearchResult>
	{
		#region IResultComparer Members
		public SearchResultComparer( bool prioritizeApm )
		{
			this.PrioritizeApm = prioritizeApm;
		}

		public int Compare( SearchResult r1, SearchResult r2 )
		{
			// Priority decides first, with the lower enum value sorting first; equal priorities
			// fall back to the result's own compare, given the stored APM flag.
			int r = r1.getPriority() - r2.getPriority();
			return r != 0 ? r : r1.compare( r2, this.PrioritizeApm );
		}

		public bool PrioritizeApm
		{
			get; 
			set;
		}
		#endregion
	}
}
