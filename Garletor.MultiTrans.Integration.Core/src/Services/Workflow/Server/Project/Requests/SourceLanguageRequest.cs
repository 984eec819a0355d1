/*
 * Source language of a project request, serialized as an id string and a code string.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Requests
{
    public class SourceLanguageRequest
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
