/*
 * Response body holding only the ID of a created project.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Responses
{
    public class ProjectResponse
    {
        [JsonProperty("projectID")]
        public string ProjectId { get; set; }
    }
}
