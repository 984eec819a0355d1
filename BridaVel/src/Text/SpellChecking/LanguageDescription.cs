using System.Globalization;
using System.Runtime.Serialization;

namespace BridaVel.Text.SpellChecking
{
    /// <summary>
    /// data item with enough information to display a user's choice of language(s)
    /// use this to populate an option panel and/or for storing options
    /// </summary>
    [DataContract]
    public class LanguageDescription
    {
        /// <summary>
        /// Only the code and description are serialized; the display name is worked out on each
        /// read.
        /// </summary>
        public LanguageDescription(string languageCode, string description)
        {
            LanguageCode = languageCode;
            Description = description;
        }

        [DataMember]
        public string LanguageCode { get; private set; }
        /// <summary>
        /// Throws CultureNotFoundException when LanguageCode is not a known culture name.
        /// </summary>
        public string LanguageDisplayName { get { return CultureInfo.GetCultureInfo(LanguageCode).DisplayName; } }

        [DataMember]
        public string Description { get; private set; }
    }

}
