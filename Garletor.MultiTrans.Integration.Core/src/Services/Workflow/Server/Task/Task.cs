/*
 * One workflow task as read from JSON: identifiers, the service and provider, a status and note,
 * three delivery dates, the source language, documents, languages and units. Most members map to
 * explicit JSON names; the four collections have none.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task
{
    public class Task
    {
        [JsonProperty("taskID")]
        public string TaskID { get; set; }

        [JsonProperty("projectID")]
        public string ProjectID { get; set; }

        [JsonProperty("projectNo")]
        public string ProjectNo { get; set; }

        [JsonProperty("service")]
        public MultiTransService Service { get; set; }

        [JsonProperty("provider")]
        public Provider Provider { get; set; }

        [JsonProperty("taskStatus")]
        public string TaskStatus { get; set; }

        [JsonProperty("taskStatusNote")]
        public string TaskStatusNote { get; set; }

        /// <summary>
        /// Non-nullable, so an absent date deserializes as DateTime.MinValue; DateTimeZone is a
        /// separate string and this class does not apply it to these values.
        /// </summary>
        [JsonProperty("deliveryDate")]
        public DateTime DeliveryDate { get; set; }

        [JsonProperty("workflowDeliveryDate")]
        public DateTime WorkflowDeliveryDate { get; set; }

        [JsonProperty("projectDeliveryDate")]
        public DateTime ProjectDeliveryDate { get; set; }

        [JsonProperty("dateTimeZone")]
        public string DateTimeZone { get; set; }

        [JsonProperty("studioPackageAvailable")]
        public bool StudioPackageAvailable { get; set; }

        /// <summary>
        /// Without JsonProperty, Json.NET binds by property name, matched case-insensitively on
        /// read, so a key of documentsTask fills this list.
        /// </summary>
        public IList<DocumentTask> DocumentsTask { get; set; }

        public IList<DocumentTask> SourceDocuments { get; set; }

        [JsonProperty("sourceLanguage")]
        public Language SourceLanguage { get; set; }

        public IList<Language> Languages { get; set; }

        public IList<Units> Units { get; set; }

        [JsonProperty("sent")]
        public bool Sent { get; set; }
    }
}
