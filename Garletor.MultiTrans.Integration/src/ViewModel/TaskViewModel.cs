/*
 * Copies a workflow task into a fixed panel row of text fields and a date; the values are read
 * once in the constructor, so a changed task needs a new row.
 */
using System;
using System.Linq;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task;

namespace Garletor.MultiTrans.Integration.ViewModel
{
    /// <summary>
    /// One row of the task panel, read from a workflow task.
    /// </summary>
    public class TaskViewModel
    {
        public TaskViewModel(Task task)
        {
            TaskId = task.TaskID;
            ProjectNumber = task.ProjectNo;
            // A task without a service or source language leaves these null instead of failing.
            Service = task.Service?.ServiceName;
            SourceLanguage = task.SourceLanguage?.CultureCode;
            // Joins target culture codes with a comma and a space: for example, fr-FR and de-DE
            // give "fr-FR, de-DE". A task with no language list gives an empty string.
            TargetLanguages = string.Join(", ", task.Languages?.Select(l => l.CultureCode) ?? Enumerable.Empty<string>());
            DeliveryDate = task.DeliveryDate;
        }

        public string TaskId { get; }

        public string ProjectNumber { get; }

        public string Service { get; }

        public string SourceLanguage { get; }

        public string TargetLanguages { get; }

        public DateTime DeliveryDate { get; }
    }
}
