/*
 * Language entry in task data, holding an ID, a display name, an ISO code, a culture code and an
 * active flag; a missing active key deserializes as false.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task
{
    public class Language
    {
        [JsonProperty("languageID")]
        public string LanguageID { get; set; }

        [JsonProperty("languageName")]
        public string LanguageName { get; set; }

        [JsonProperty("isoCode")]
        public string IsoCode { get; set; }

        [JsonProperty("cultureCode")]
        public string CultureCode { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; }
    }
}
