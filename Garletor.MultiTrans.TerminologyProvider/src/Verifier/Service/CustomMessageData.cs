/*
 * Carries a terminology check result as extended message data: a message type and a detailed
 * description, plus the plain text of the source and target segments when a caller supplies them.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.MultiTrans.TerminologyProvider.Verifier.Service
{
    public class CustomMessageData : ExtendedMessageEventData
    {
        /// <summary>
        /// MessageType is not declared here, so it is set on the inherited base type; the two
        /// segment texts default to null when omitted.
        /// </summary>
        public CustomMessageData(string messageType, string detailedDescription, string sourceSegmentPlainText = null, string targetSegmentPlainText = null)
        {
            MessageType = messageType;
            DetailedDescription = detailedDescription;
            SourceSegmentPlainText = sourceSegmentPlainText;
            TargetSegmentPlainText = targetSegmentPlainText;
        }

        public string DetailedDescription { get; set; }

        public string TargetSegmentPlainText { get; set; }

        public string SourceSegmentPlainText { get; set; }
    }
}
