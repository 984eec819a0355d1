using System.Runtime.Serialization;

namespace BridaVel.BasicTypes.TranslationAgent
{
    /// <summary>
    /// TermBaseProcessMode.
    /// </summary>
    [DataContract]
    public class TermBaseProcessMode
    {
        /// <summary>
        /// TermBaseProcessMode.
        /// </summary>
        public TermBaseProcessMode()
        {
            // These defaults apply only to new instances. UserOptions.Deserialize reads
            // InteractiveIfMultiple as false when its key is absent.
            Mode = ProcessMode.Interactive;
            InteractiveIfMultiple = true;
        }

        /// <summary>
        /// Gets or sets Mode.
        /// </summary>
        [DataMember]
        public ProcessMode Mode { get; set; }

        /// <summary>
        /// Gets or sets InteractiveIfMultiple.
        /// </summary>
        [DataMember]
        public bool InteractiveIfMultiple { get; set; }

        /// <summary>
        /// Gets or sets SelectPreferred.
        /// </summary>
        [DataMember]
        public bool SelectPreferred { get; set; }

        /// <summary>
        /// Gets or sets ReplaceSubsegments.
        /// </summary>
        [DataMember]
        public bool ReplaceSubsegments { get; set; }
    }
}
