/*
 * Service attached to a task, read from JSON as an ID and a name.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task
{
    public class MultiTransService
    {
        [JsonProperty("serviceID")]
        public string ServiceID { get; set; }

        [JsonProperty("serviceName")]
        public string ServiceName { get; set; }
    }

}
