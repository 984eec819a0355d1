/*
 * Project reference in task data: the project ID and the project number, both strings.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task
{
    public class Project
    {
        [JsonProperty("projectID")]
        public string ProjectId { get; set; }

        [JsonProperty("projectNumber")]
        public string ProjectNumber { get; set; }
    }
}
