/*
 * Background job that downloads the package for one task into the system temp folder through
 * WorkflowService and reports the outcome to JobCompleted subscribers. Progress is reported at 50
 * percent before the request and 100 percent after it. The request is awaited synchronously
 * through Task.Result, so Execute blocks until it ends. A cancel request only sets a flag, which
 * is checked when the final result is built.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Jobs;
using Garletor.MultiTrans.Integration.Core.Services.Workflow;
using NLog;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;

namespace Garletor.MultiTrans.Integration.Jobs
{
    public class DownloadJob: IExternalJobWithProgress
    {
        /// <summary>
        /// Set by JobCanceled and read only after the download has returned, so a cancel changes
        /// the reported outcome but does not stop the request.
        /// </summary>
        private bool _jobCanceled;
        private readonly string _taskId;
        private readonly MultiTransViewController _multiTransViewController;

        public DownloadJob(string taskId)
        {
            JobName = PluginResources.DownloadJobName;
            _taskId = taskId;
            // The connection used later is taken from this view controller.
            var app = ApplicationHost<GarletorTradosStudioApplication>.Application;
            _multiTransViewController = app.GetController<MultiTransViewController>();
        }

        public object JobData { get; set; }

        public event EventHandler<JobProgressArgs> ProgressReported;

        public event EventHandler<JobFinishedArgs> JobCompleted;

        public string JobName { get; }

        public void JobCanceled(object sender, EventArgs e)
        {
            _jobCanceled = true;
        }
        
        public void Execute()
        {
            // The same args object is reused and changed for both progress reports.
            JobProgressArgs progress = new JobProgressArgs {PercentComplete = 50};
            ProgressReported?.Invoke(this,progress);
            Thread.Sleep(3000);

            bool failed;
            string result;
            
            try
            {
                var client = new WorkflowService(_multiTransViewController.Connection as Core.Interfaces.IRestConnection);

                var tempPath = Path.GetTempPath(); 

                // Runs the async call on the thread pool; reading Result below blocks until it
                // completes and wraps any failure in an AggregateException, which the catch
                // handles.
                var fileData = Task.Run(async() => await client.GetPackage(_taskId, tempPath)); 

                // 100 percent is reported before Result is read, so it can show while the request
                // is still running.
                progress.PercentComplete = 100;
                ProgressReported?.Invoke(this,progress);

                // Response is passed on as it is: DownloadPackageAction treats it as a file path
                // when Success is true and as an error message otherwise.
                failed = !fileData.Result.IsSuccesful;
                result = fileData.Result.Response;
            }
            catch (Exception exception)
            {
                // Any exception, including the AggregateException from Result, becomes a failed
                // result whose message is later shown to the user.
                LogManager.GetCurrentClassLogger().Error(exception, $"Error occurred during Package download for {_taskId}");

                failed = true;
                result = exception.Message;
            }

            // Example: the download succeeded but a cancel arrived meanwhile, so Success is false
            // and Result is the cancel text instead of the path.
            JobFinishedArgs jobFinished = new JobFinishedArgs
            {
                Success = !(_jobCanceled || failed),
                Result = _jobCanceled ? PluginResources.DownloadJobCancelled : result
            };
            JobCompleted?.Invoke(this,jobFinished);
        }
    }
}
