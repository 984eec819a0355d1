/*
 * Formatting for one segment, made of a flag for the start of a new paragraph and a list of
 * ranges. The constructor creates an empty Ranges list, so it is not null until it is replaced.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BridaVel.Services.TextBase.DataBroker.Contracts
{
    [DataContract]
    public class FormattedSegment
    {
        public FormattedSegment()
        {
            Ranges = new List<SegmentRange>();
        }

        [DataMember]
        public bool IsNewParagraph { get; set; }

        [DataMember]
        public IList<SegmentRange> Ranges { get; set; }
    }
}
