/*
 * Wraps the tasks JSON array; the list starts empty, so a payload without that key still yields an
 * empty list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task
{
    public class Tasks
    {
        [JsonProperty("tasks")]
        public List<Task> TaskList { get; set; }

        public Tasks()
        {
            TaskList = new List<Task>();
        }
    }
}
