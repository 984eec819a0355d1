/*
 * Carries one slice of a document: where the slice starts, how many segments it holds, its text,
 * the document's total segment count, and the segments with their formatting. Unlike most
 * contracts here, it has no COM Guid.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
    [DataContract]
    public class DocumentSection
    {
        public DocumentSection()
        {
        }
        
        [DataMember]
        public int StartSegment { get; set; }
        [DataMember]
        public int SegmentCount { get; set; }
        [DataMember]
        public String Text { get; set; }
        [DataMember]
        public int TotalSegmentCount { get; set; }
        [DataMember]
        public IList<FormattedSegment> Segments { get; set; }
    }
}
