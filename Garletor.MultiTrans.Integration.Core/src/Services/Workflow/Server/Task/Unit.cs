/*
 * One unit of a task, with an ID, a name, a language and a quantity; the quantity stays a string,
 * and Language binds by property name.
 */
using Newtonsoft.Json;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task
{
    public class Unit
    {
        [JsonProperty("id")]
        public string ID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        public Language Language { get; set; }

        [JsonProperty("quantity")]
        public string Quantity { get; set; }
    }
}
