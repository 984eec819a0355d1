/*
 * JSON body pairing a task ID and task status with a returned package, which is serialized under
 * the studioPackage key.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Requests
{
    public class SendReturnPackageRequest
    {
        [JsonProperty("taskID")]
        public string TaskID { get; set; }

        [JsonProperty("taskStatus")]
        public string TaskStatus { get; set; }

        [JsonProperty("studioPackage")]
        public ReturnPackage ReturnPackage { get; set; }
    }
}
