/*
 * JSON body for creating a project: a delivery date as a plain string, one source language and a
 * list of target languages, each given as an id and a code.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Requests
{
    public class CreateProjectRequest
    {
        [JsonProperty("deliveryDate")]
        public string DeliveryDate { get; set; }

        [JsonProperty("sourceLanguage")]
        public SourceLanguageRequest SourceLanguage { get; set; }

        [JsonProperty("targetLanguages")]
        public List<TargetLanguageRequest> TargetLanguages { get; set; }
    }
}
