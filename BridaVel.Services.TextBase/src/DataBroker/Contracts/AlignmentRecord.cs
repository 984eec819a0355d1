/*
 * Describes one alignment inside a document: a run of source segments matched to a run of target
 * segments, along with an alignment type. Each run is stored as a start position plus a count, and
 * ToString turns that into a start-to-end range.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
    [DataContract]
    [Guid("3E13C4E3-01ED-4245-B0A8-9F95BF43BB0B")]
    [ClassInterface(ClassInterfaceType.None)]
    public class AlignmentRecord : IAlignmentRecord
    {
        public AlignmentRecord()
        {}

        public AlignmentRecord(int id)
        {
            Id = id;
        }

        [DataMember]
        public int DocumentId { get; set; }

        /// <summary>
        /// The setter is private, so outside the class Id is fixed by the constructor that takes an
        /// id. The parameterless constructor leaves Id at 0.
        /// </summary>
        [DataMember]
        public int Id { get; private set; }

        [DataMember]
        public int SourceSegmentStart { get; set; }

        [DataMember]
        public int SourceSegmentCount { get; set; }

        [DataMember]
        public int TargetSegmentStart { get; set; }
 
        [DataMember]
        public int TargetSegmentCount { get; set; }

        [DataMember]
        public AlignmentType Type { get; set; }

        /// <summary>
        /// Prints each run as start and end, where end is start plus count. For example, a source
        /// run with start 10 and count 3 prints as "Source: 10-13".
        /// </summary>
        public override string ToString()
        {
            var formatstring = "Id: {0} DocId: {1} Type: {2} Source: {3}-{4} Target: {5}-{6}";

            return String.Format(formatstring, Id, DocumentId, Type, 
                SourceSegmentStart, SourceSegmentStart + SourceSegmentCount,
                TargetSegmentStart, TargetSegmentStart + TargetSegmentCount);
        }       
    }
}
