/*
 * Data contract for a request to render a preview page, carrying the session, page index, view,
 * quality, search text, a command and a configuration id.
 */
using System;
using System.Runtime.Serialization;

namespace BridaVel.Utilities.CSharp.Common.Xliff
{
    [DataContract]
    public class GeneratePreviewRequest
    {
        /// <summary>
        /// Set in UTC at construction; DataContractSerializer does not run field initializers, so a
        /// deserialized request takes this value from the message instead.
        /// </summary>
        [DataMember]
        public DateTime requestTime = DateTime.UtcNow;

        [DataMember]
        public String sessionId;

        [DataMember]
        public View? view;       

        [DataMember]
        public Int32 pageIndex;

        [DataMember]
        public String tuId;
        
        [DataMember]
        public string searchText;

        [DataMember]
        public String configurationId;

        [DataMember]
        public PreviewCommand command;

        [DataMember]
        public PreviewQuality? quality;

        /// <summary>
        /// view and quality may be null, in which case they format as empty text.
        /// </summary>
        public override string ToString()
        {
            // Only page index, view, request time, session and quality are shown; the other fields
            // are left out.
            return String.Format("[pageIndex=\"{0}\" view=\"{1}\" requestTime=\"{2}\" sessionId=\"{3}\" quality=\"{4}\" ]",
                pageIndex, view, requestTime, sessionId, quality);
        }
    }
}
