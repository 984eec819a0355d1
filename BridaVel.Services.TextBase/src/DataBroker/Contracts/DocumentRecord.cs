/*
 * A serializable description of one document stored in a text base. It carries the imported and
 * original names, the file size, the id, and the span of segments the document covers, given as a
 * segment count plus the first and last segment.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
    [DataContract]
    [Guid("38C0F49B-6B27-4c7c-9C95-ACBB1EF24029")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DocumentRecord : IDocumentRecord
    {
        public DocumentRecord()
        {
        }

        [DataMember]
        public String ImportedName { get; set; }

        [DataMember]
        public String OriginalName { get; set; }

        [DataMember]
        public int SegmentCount { get; set; }

        [DataMember]
        public int FirstSegment { get; set; }

        [DataMember]
        public int LastSegment { get; set; }

        [DataMember]
        public int FileSize { get; set; }

        [DataMember]
        public int Id { get; set; }
    }
}
