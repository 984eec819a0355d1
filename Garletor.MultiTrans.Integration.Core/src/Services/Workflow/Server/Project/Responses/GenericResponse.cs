/*
 * Response envelope; because Result is typed object, Json.NET leaves its content as a JSON token
 * for the caller to convert.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Responses
{
    public class GenericResponse
    {
        [JsonProperty("status")]
        public int Status;

        [JsonProperty("description")]
        public string Description;

        [JsonProperty("result")]
        public object Result { get; set; }
    }
}
