using System.Runtime.Serialization;

namespace BridaVel.BasicTypes.TermBase
{
    /// <summary>
    /// TranslationTag.
    /// </summary>
    [DataContract]
    public class TranslationTag
    {
        /// <summary>
        /// Gets or sets IsSelected.
        /// </summary>
        [DataMember]
        public bool IsSelected { get; set; }

        /// <summary>
        /// Gets or sets Type.
        /// </summary>
        [DataMember]
        public TagTypes Type { get; set; }

        /// <summary>
        /// Gets or sets Description.
        /// </summary>
        [DataMember]
        public string Description { get; set; }
    }
}
