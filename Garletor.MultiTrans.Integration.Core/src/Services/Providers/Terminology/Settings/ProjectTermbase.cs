/*
 * Termbase assigned to a project, filled from JSON through the Newtonsoft property names.
 * TerminologyService passes each Languages entry to CultureInfo.GetCultureInfo, so each entry must
 * be a valid culture name.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings
{
    public class ProjectTermbase
    {
        [JsonProperty(PropertyName = "termbaseId")]
        public int  Id { get; set; }

        [JsonProperty(PropertyName = "termbaseName")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "readOnly")]
        public bool IsReadonly { get; set; }

        [JsonProperty(PropertyName = "languages")]
        public List<string> Languages { get; set; }
    }
}
