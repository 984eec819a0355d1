/*
 * Describes one occurrence of a searched term: where it lies in the source and target documents by
 * segment and word, the segment texts in plain and formatted form, its translation and the word
 * ranges it covers. MatchedTerm.addTranslation overwrites Translation through
 * HitTranslation.addHit. MatchedTerm.SortByFilterPenalty orders hits by FilterPenalty. addWord
 * grows HitRanges one word position at a time.
 */
using System;
using BridaVel.BasicTypes;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using BridaVel.Services.TextBase.DataBroker.Contracts;

namespace BridaVel.Services.TextBase.Search.Contracts
{
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
    [Guid("455F44DF-554D-419c-B2AA-EC2950AE9EB0")]
    public class TermHit: ITermHit
    {
        public TermHit()
        {
            // HitRanges starts empty, so addWord can search it straight away.
            HitRanges = new List<WordRange>();
        }

        [DataMember]
        public string TextBaseName { get; set; }

        [DataMember]
        public int TextBaseId { get; set; }

        [DataMember]
        public int DocumentId { get; set; }
        
        [DataMember]
        public string DocumentName { get; set; }

        [DataMember]
        public int SourceSegmentStart { get; set; }

        [DataMember]
        public int SourceSegmentCount { get; set; }

        [DataMember]
        public int SourceWord { get; set; }

        [DataMember]
        public int SourceWordCount { get; set; }

        [DataMember]
        public string SourceSegmentText { get; set; }

        [DataMember]
        public FormattedSegment SourceSegment { get; set; }

        [DataMember]
        public string TargetDocumentName { get; set; }

        [DataMember]
        public int TargetSegmentStart { get; set; }

        [DataMember]
        public int TargetSegmentCount { get; set; }

        [DataMember]
        public int TargetWord { get; set; }

        [DataMember]
        public int TargetWordCount { get; set; }

        [DataMember]
        public string TargetSegmentText { get; set; }

        [DataMember]
        public FormattedSegment TargetSegment { get; set; }

        [DataMember]
        public bool Consecutive { get; set; }

        [DataMember]
        public string Translation { get; set; }

        [DataMember]
        public IList<WordRange> HitRanges { get; set; }
		
		/// <summary>
		/// Not a data member, so its value is not carried when a hit is serialized and it reads 0
		/// on the receiving side.
		/// </summary>
		public float FilterPenalty
		{	//This is the penalty due to non-included elements. For instance with a max of 100 words, if the hit is located in a segment with 102 words then 
			//this value is 2/102. This value is in the range [0.0, 1.0].
			get;
			set;
		}

        /// <summary>
        /// Takes the first range for which contains or consecutive is true for the position. A
        /// consecutive match adds one to WordCount without moving StartWord, and a position already
        /// contained changes nothing. With no match, a new one-word range starting at the position
        /// is appended. Ranges are never merged with each other.
        /// </summary>
        public void addWord(
            int position)
        {
            WordRange range = HitRanges.FirstOrDefault(
                (range2) =>
                {
                    return range2.contains(position) || range2.consecutive(position);
                });
            if (null != range)
            {
                if (range.consecutive(position))
                {
                    range.WordCount++;
                }
                return;
            }
            HitRanges.Add(
                new WordRange {
                    StartWord = position,
                    WordCount = 1
                });
        }
    }
}
