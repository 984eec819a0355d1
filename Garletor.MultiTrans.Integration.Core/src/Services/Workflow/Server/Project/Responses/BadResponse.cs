/*
 * Error body read from the server: a numeric code and a message text.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Responses
{
    public class BadResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
