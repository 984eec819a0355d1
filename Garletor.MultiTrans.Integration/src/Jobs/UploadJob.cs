/*
 * Background job that sends a built return package for one task to the server. When the server
 * accepts it, the job marks the matching local project complete and asks the host to refresh its
 * project list. Execute first makes sure the view controller's connection is logged in and offers
 * one credential prompt if it is not. It then reads the package file named by JobData,
 * Base64-encodes it into a SendReturnPackageRequest with the status "completed", and sends it.
 * Failures are thrown from Execute: connection errors wrapped in MultiTransUploadJobException,
 * server rejections and other errors as plain Exception. Progress is reported at 10, 50, 70 and
 * 100 percent.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.IntegrationApi.Jobs;
using Garletor.MultiTrans.Integration.Core.Extensions;
using Garletor.MultiTrans.Integration.Core.Services.Workflow;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Constants;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Requests;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Responses;
using Garletor.MultiTrans.Integration.Jobs.Exceptions;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Events;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;

namespace Garletor.MultiTrans.Integration.Jobs
{
    public class UploadJob : IExternalJobWithProgress
    {
        private readonly AbstractApplication _app;
        private readonly ProjectsController _projectsController;
        private readonly MultiTransViewController _multiTransViewController;
        /// <summary>
        /// Task id the package is sent for; it is also the key used to find the local project to
        /// complete.
        /// </summary>
        private readonly string _taskId;

        public UploadJob(string taskId)
        {
            JobName = PluginResources.UploadJobName;
            _taskId = taskId;

            _app = ApplicationHost<GarletorTradosStudioApplication>.Application;
            _projectsController = _app.GetController<ProjectsController>();
            _multiTransViewController = _app.GetController<MultiTransViewController>();
        }

        #region IExternalJobWithProgress
        public event EventHandler<JobProgressArgs> ProgressReported;

        public object JobData { get; set; }

        public string JobName { get; }

        /// <summary>
        /// Cancel requests are ignored, so Execute always runs to the end or throws.
        /// </summary>
        public void JobCanceled(object sender, EventArgs e)
        {
            //Jobs are not canceled
        }

        #endregion
        
        public void Execute()
        {
            JobProgressArgs progress = new JobProgressArgs();

            // Without a connection object there is no way to log in, so the job fails at once.
            if (_multiTransViewController?.Connection == null)
            {
                throw new Exception(PluginResources.UploadJob_NotLoggedIn);
            }
            // Only one login prompt is offered; the check right after fails the job if the
            // connection is still not logged in, for example because the prompt was dismissed.
            if (!_multiTransViewController.Connection.IsLoggedIn)
            {
                OpenLogInPopup();
            }

            if (!_multiTransViewController.Connection.IsLoggedIn)
            {
                throw new Exception(PluginResources.UploadJob_NotLoggedIn);
            }

            progress.PercentComplete = 10;
            ProgressReported?.Invoke(this, progress);

            // JobData must hold the path of the built return package; a null or missing path makes
            // File.ReadAllBytes throw before anything is sent.
            string packagePath = JobData as string;
            WorkflowService client = new WorkflowService(_multiTransViewController.Connection as Core.Interfaces.IRestConnection);

            // The whole file is loaded and Base64-encoded in memory, so the request carries about
            // four thirds of the package size: a 3 MB package becomes about 4 MB of text.
            ReturnPackage returnPackage = new ReturnPackage
            {
                FileContentEncoded = Convert.ToBase64String(File.ReadAllBytes(packagePath)), 
                FileName = Path.GetFileName(packagePath)
            };

            // The task is reported as completed in the same request that carries the package.
            SendReturnPackageRequest request = new SendReturnPackageRequest
            {
                TaskID = _taskId, 
                TaskStatus = "completed", 
                ReturnPackage = returnPackage
            };

            progress.PercentComplete = 50;
            ProgressReported?.Invoke(this, progress);

            try
            {
                // Transport failures raised inside this call are expected as an
                // AggregateException, which the filter below tells apart from other errors.
                HttpResponseMessage response = client.SendPackage(request);

                if (response.IsSuccessStatusCode)
                {
                    // The body is read synchronously into a GenericResponse, whose Status decides
                    // the outcome.
                    GenericResponse innerResponse = response.Content.ReadAsAsync<GenericResponse>().Result;
                    progress.PercentComplete = 70;
                    ProgressReported?.Invoke(this, progress);

                    // A null body ends the block without an error and without completing any
                    // project.
                    if (innerResponse != null)
                    {
                        // Only a Success status completes the local project.
                        if (innerResponse.Status == (int)ResponseStatus.Success)
                        {
                            // The project is matched by the task id stored in its settings; if
                            // GetProjects returns null or no project matches, the null-conditional
                            // calls make completion a no-op.
                            FileBasedProject fileBasedProject = _projectsController.GetProjects()?.FirstOrDefault(project =>
                                ReadTaskIdFromProjectSettings(project) == _taskId);

                            fileBasedProject?.Complete();

                            // Asks the host to refresh its projects so the completed state becomes
                            // visible.
                            _app.GetService<IStudioEventAggregator>().Publish(new RefreshProjectsEvent());
                        }
                        else if (client.GetConcreteType(innerResponse.Result, out BadResponse badResponse))
                        {
                            // The server's own error text from BadResponse becomes the job's
                            // failure message.
                            throw new Exception(badResponse.Message);
                        }
                        else
                        {
                            throw new Exception(Core.StringResources.GenericError);
                        }
                    }
                }
                else
                {
                    throw new Exception(Core.StringResources.GenericError);
                }
            }
            catch (AggregateException e) when (e.InnerExceptions.OfType<WebException>().Any()
                                               || e.InnerExceptions.OfType<HttpRequestException>().Any()
                                               || e.InnerExceptions.OfType<TaskCanceledException>().Any())
            {
                // Only an AggregateException holding a WebException, HttpRequestException or
                // TaskCanceledException is wrapped with the cannot-connect message; every other
                // exception, including those thrown above, propagates unchanged.
                throw new MultiTransUploadJobException(Core.StringResources.CannotConnectToServer, e);
            }
            progress.PercentComplete = 100;
            ProgressReported?.Invoke(this, progress);
        }

        /// <summary>
        /// Returns without prompting when there is no connection; otherwise asks for credentials
        /// and refreshes the view only when GetUserCredentials returns true.
        /// </summary>
        private void OpenLogInPopup()
        {
            if (_multiTransViewController?.Connection == null)
            {
                return;
            }

            if (_multiTransViewController.Connection.GetUserCredentials())
            {
                _multiTransViewController.RefreshMultiTransView();
            }
        }

        /// <summary>
        /// Reads the task id string from the project's MultitransProjectSettings group.
        /// </summary>
        private string ReadTaskIdFromProjectSettings(IProject project)
        {
            return project.GetSettings().GetSettingsGroup<MultitransProjectSettings>().TaskId.Value;
        }
    }
}
