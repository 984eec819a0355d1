/*
 * Assignee of a task, with an ID, first and last name, company name, email and an active flag;
 * every value except active is a string.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task
{
    public class Provider
    {
        [JsonProperty("providerID")]
        public string ProviderID { get; set; }

        [JsonProperty("providerFirstName")]
        public string ProviderFirstName { get; set; }

        [JsonProperty("providerLastName")]
        public string ProviderLastName { get; set; }

        [JsonProperty("companyName")]
        public string CompanyName { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("active")]
        public bool Active { get; set; }
    }
}
