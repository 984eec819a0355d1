// Stand-in for the Garletor Studio host (the host is absent): the host example's commands for the
// workflow plug-in. --server is the workflow REST address (default http://localhost:8085); with
// --password the command signs in as the login window does (--remember true|false, default true),
// without it the sign-in the panel's controller made at start with the remembered identity is used.
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.MultiTrans.Integration;
using Garletor.MultiTrans.Integration.Actions;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Workflow;
using Garletor.MultiTrans.Integration.ViewModel;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Events;
using WorkflowTask = Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task.Task;

namespace HostExample
{
    public static class WorkflowCommands
    {
        public static void Register(Dictionary<string, Func<HostOptions, int>> commands)
        {
            commands["workflow-signin"] = options => SignIn(options).Connection.IsLoggedIn ? 0 : 1;
            commands["workflow-tasks"] = ListTasks;
            commands["workflow-download"] = Download;
            commands["workflow-upload"] = Upload;
        }

        /// <summary>
        /// The task panel's controller, signed in as the options say.
        /// </summary>
        public static MultiTransViewController SignIn(HostOptions options)
        {
            var controller = Program.Application.GetController<MultiTransViewController>();
            var connection = controller.Connection;
            Console.WriteLine($"Passive sign-in at start: {(connection.IsLoggedIn ? "signed in as " + connection.Credentials.UserName + " at " + connection.Uri : "not signed in")}");
            if (options["password"] != null)
            {
                var server = options.Get("server", "http://localhost:8085");
                var remember = options.Get("remember", "true") == "true";
                var signedIn = connection.Login(server, options.User, options.Password, remember);
                Console.WriteLine($"Sign-in of {options.User} at {server}: {(signedIn ? "succeeded" : "failed")}{(signedIn && remember ? " (remembered)" : string.Empty)}");
            }
            return controller;
        }

        /// <summary>
        /// The active tasks, as the task panel lists them.
        /// </summary>
        private static int ListTasks(HostOptions options)
        {
            var connection = SignIn(options).Connection;
            if (!connection.IsLoggedIn)
            {
                return 1;
            }
            foreach (var task in new WorkflowService((IRestConnection)connection).GetActiveTasks().TaskList.Select(t => new TaskViewModel(t)))
            {
                Console.WriteLine($"Task {task.TaskId}: project {task.ProjectNumber}, {task.Service}, {task.SourceLanguage} -> {task.TargetLanguages}, delivery {task.DeliveryDate:yyyy-MM-dd}");
            }
            return 0;
        }

        /// <summary>
        /// Selects the active task --task (default: the first) in the panel and runs the download
        /// action, as the ribbon button does.
        /// </summary>
        private static int Download(HostOptions options)
        {
            var controller = SignIn(options);
            var task = FindActiveTask(controller, options);
            if (task == null)
            {
                return 1;
            }
            controller.SelectedTask = new TaskViewModel(task);

            OpenProjectPackageEvent opened = null;
            Program.Application.GetService<IStudioEventAggregator>().GetEvent<OpenProjectPackageEvent>().Subscribe(e => opened = e);
            var action = PluginManager.DefaultPluginRegistry.GetExtensionPoint<ActionAttribute>().Extensions
                .First(e => e.ExtensionAttribute.Id == "DownloadPackageAction_Id");
            Program.Application.ExecuteAction(action.ExtensionType);

            if (opened == null)
            {
                Console.WriteLine($"Task {task.TaskID}: no package was opened.");
                return 1;
            }
            Console.WriteLine($"Task {task.TaskID}: package saved to {opened.PackagePath}");
            Console.WriteLine($"OpenProjectPackageEvent: package {opened.PackagePath}, origin \"{opened.ProjectOrigin}\", icon {opened.IconPath}");
            return 0;
        }

        /// <summary>
        /// Gives the open project the task --task (default: the first active one), as the host's
        /// project has it after opening the task's package, selects it and runs the upload action.
        /// </summary>
        private static int Upload(HostOptions options)
        {
            var controller = SignIn(options);
            var task = FindActiveTask(controller, options);
            if (task == null)
            {
                return 1;
            }

            // The host makes its actions when it starts; the upload action follows the selection.
            var upload = PluginManager.DefaultPluginRegistry.GetExtensionPoint<ActionAttribute>().Extensions
                .Select(e => e.CreateInstance()).OfType<UploadPackageAction>().Single();
            var projects = Program.Application.GetController<ProjectsController>();
            var project = projects.CurrentProject;
            project.GetSettings().GetSettingsGroup<MultitransProjectSettings>().TaskId.Value = task.TaskID;
            project.Save();
            projects.Open(project);
            Console.WriteLine($"Project {project.GetProjectInfo().Name} (task {task.TaskID}) selected; upload action enabled: {upload.Enabled}");

            Program.Application.GetService<IStudioEventAggregator>().GetEvent<RefreshProjectsEvent>()
                .Subscribe(e => Console.WriteLine("RefreshProjectsEvent published"));
            Program.Application.ExecuteAction<UploadPackageAction>();

            var status = new WorkflowService((IRestConnection)controller.Connection).GetTasks().TaskList.First(t => t.TaskID == task.TaskID).TaskStatus;
            Console.WriteLine($"Project completed: {project.GetProjectInfo().IsCompleted}; task {task.TaskID} on the server: {status}");
            return project.GetProjectInfo().IsCompleted ? 0 : 1;
        }

        private static WorkflowTask FindActiveTask(MultiTransViewController controller, HostOptions options)
        {
            if (!controller.Connection.IsLoggedIn)
            {
                return null;
            }
            var tasks = new WorkflowService((IRestConnection)controller.Connection).GetActiveTasks().TaskList;
            var task = tasks.FirstOrDefault(t => t.TaskID == options.Get("task", tasks.FirstOrDefault()?.TaskID));
            if (task == null)
            {
                Console.WriteLine($"No active task {options["task"]}.");
            }
            return task;
        }
    }
}
