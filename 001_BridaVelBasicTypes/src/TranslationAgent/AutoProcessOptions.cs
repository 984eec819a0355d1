using System.Runtime.Serialization;

namespace BridaVel.BasicTypes.TranslationAgent
{
    /// <summary>
    /// AutoProcessOptions.
    /// </summary>
    [DataContract]
    public class AutoProcessOptions
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AutoProcessOptions()
        {
            TermBase = new TermBaseProcessMode { Mode = ProcessMode.Interactive };
            TM = new TMProcessMode { Mode = ProcessMode.Interactive };
            AutoReplaceFromMachineTranslation = false;
        }

        /// <summary>
        /// TermBase options.
        /// </summary>
        [DataMember]
        public TermBaseProcessMode TermBase { get; set; }

        /// <summary>
        /// TM options.
        /// </summary>
        [DataMember]
        public TMProcessMode TM { get; set; }

        /// <summary>
        /// AutoReplaceFromMachineTranslation.
        /// </summary>
        [DataMember]
        public bool AutoReplaceFromMachineTranslation { get; set; }

        /// <summary>
        /// Clone AutoProcessOptions.
        /// </summary>
        /// <returns>AutoProcessOptions.</returns>
        public AutoProcessOptions Clone()
        {
            // MemberwiseClone already copies the TermBase and TM references, so the clone shares
            // both objects with the original. Changing clone.TM.Mode also changes this instance's
            // TM.Mode.
            AutoProcessOptions clone = MemberwiseClone() as AutoProcessOptions;
            clone.TermBase = TermBase;
            clone.TM = TM;
            return clone;
        }
    }
}
