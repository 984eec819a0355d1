using System.Runtime.Serialization;

namespace BridaVel.BasicTypes.TranslationAgent
{
    /// <summary>
    /// TMProcessMode.
    /// </summary>
    [DataContract]
    public class TMProcessMode
    {
        /// <summary>
        /// TMProcessMode.
        /// </summary>
        public TMProcessMode()
        {
            // These defaults apply only to new instances. UserOptions.Deserialize falls back to
            // false for ConfirmedAlignmentsOnly, PromptUnconfirmed and
            // InteractiveIfMultiple-independent flags other than TM.InteractiveIfMultiple when
            // their keys are absent.
            Mode = ProcessMode.Interactive;
            InteractiveIfMultiple = true;
            AllowFuzzySegments = false;
            ConfirmedAlignmentsOnly = true;
            PromptUnconfirmed = true;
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
        /// Gets or sets AllowFuzzySegments.
        /// </summary>
        [DataMember]
        public bool AllowFuzzySegments { get; set; }

        /// <summary>
        /// Gets or sets ConfirmedAlignmentsOnly.
        /// </summary>
        [DataMember]
        public bool ConfirmedAlignmentsOnly { get; set; }

        /// <summary>
        /// Gets or sets IdentifyUnconfirmed.
        /// </summary>
        [DataMember]
        public bool IdentifyUnconfirmed { get; set; }

        /// <summary>
        /// Gets or sets SkipUnconfirmed.
        /// </summary>
        [DataMember]
        public bool SkipUnconfirmed { get; set; }

        /// <summary>
        /// Gets or sets PromptUnconfirmed.
        /// </summary>
        [DataMember]
        public bool PromptUnconfirmed { get; set; }
    }
}
