/*
 * Data contract answering a preview request: the rendered page as image bytes, the page count and
 * index, and the count and index of search occurrences.
 */
using System.Runtime.Serialization;

namespace BridaVel.Utilities.CSharp.Common.Xliff
{
    [DataContract]
    public class GeneratePreviewResponse
    {
        [DataMember]
        public int pageCount;

        [DataMember]
        public byte[] image;

        [DataMember]
        public int PageIndex;

        [DataMember]
        public int OccurencesCount;

        [DataMember]
        public int OccurenceIndex;        
    }
}
