/*
 * Returned file as JSON: its content Base64-encoded under documentBase64, plus its file name.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Requests
{
    public class ReturnPackage
    {
        [JsonProperty("documentBase64")]
        public string FileContentEncoded { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }
    }
}
