/*
 * Describes one subsegment search result: text base and document, offset, length and word count,
 * whether it covers a full segment, source and target segment numbers with counts, and the
 * translation text. All members are independent auto-properties and the class has no constructor,
 * so the integers start at zero, FullSegment at false and the strings at null.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.Search.Contracts
{
	[ClassInterface(ClassInterfaceType.None)]
	[DataContract]
    [Guid("BD7F8AC4-9737-4d8b-866B-E54BC226F5B9")]
    public class Subsegment : ISubsegment
    {
        [DataMember]
        public int TextBaseId { get; set; }

        [DataMember]
        public int TextOffset { get; set; }

        [DataMember]
        public int SegmentLength { get; set; }

        [DataMember]
        public int WordCount { get; set; }

        [DataMember]
        public int DocumentNumber { get; set; }

        [DataMember]
        public bool FullSegment { get; set; }

        [DataMember]
        public string DocumentName { get; set; }

        [DataMember]
        public int SourceSegment { get; set; }

        [DataMember]
        public int SourceCount { get; set; }

        [DataMember]
        public int TargetSegment { get; set; }

        [DataMember]
        public int TargetCount { get; set; }

        [DataMember]
        public string TranslationText { get; set; }
    }
}
