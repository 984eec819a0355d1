using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Verification.Api;

namespace Garletor.MultiTrans.TerminologyProvider.Core
{
    /// <summary>
    /// Reports verification messages through the verifier's message reporter, with the verifier as
    /// source and its name as origin.
    /// </summary>
    public class MessageService
    {
        private readonly IGlobalVerifier _verifier;

        public MessageService(IGlobalVerifier verifier)
        {
            _verifier = verifier;
        }

        public IBilingualContentMessageReporter MessageReporter { get; set; }

        /// <summary>
        /// The location is the segment pair's id, taken from the source segment.
        /// </summary>
        public void AddMessage(string text, ErrorLevel level, ISegment source, ISegment target)
        {
            MessageReporter.ReportMessage(_verifier, _verifier.Name, level, text, source.Properties.Id.Id);
        }
    }
}
