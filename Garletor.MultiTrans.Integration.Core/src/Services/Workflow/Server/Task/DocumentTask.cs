/*
 * One document attached to a task as read from JSON: its ID, link, name and external info, plus
 * reference and confidential flags that default to false when absent.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task
{
    public class DocumentTask
    {
        [JsonProperty("documentID")]
        public string DocumentID { get; set; }

        [JsonProperty("documentLink")]
        public string DocumentLink { get; set; }

        [JsonProperty("documentName")]
        public string DocumentName { get; set; }

        [JsonProperty("externalInfo")]
        public string ExternalInfo { get; set; }

        [JsonProperty("reference")]
        public bool Reference { get; set; }

        [JsonProperty("confidential")]
        public bool Confidential { get; set; }
    }

}
