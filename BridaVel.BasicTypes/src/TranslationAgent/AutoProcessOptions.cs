using System.IO;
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
            // MemberwiseClone copies the TermBase and TM references, so both are replaced with
            // copies of their own. Changing clone.TM.Mode leaves this instance's TM.Mode as it is.
            AutoProcessOptions clone = MemberwiseClone() as AutoProcessOptions;
            clone.TermBase = CopyMember(TermBase);
            clone.TM = CopyMember(TM);
            return clone;
        }

        private static T CopyMember<T>(T value) where T : class
        {
            if (value == null)
            {
                return null;
            }

            var serializer = new DataContractSerializer(value.GetType());
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
