/*
 * Ribbon action that takes the task selected in MultiTransViewController and queues a DownloadJob
 * for it through the host's event aggregator. When the job reports completion, it either publishes
 * an OpenProjectPackageEvent for the downloaded file or logs the error and shows it in a message
 * box. It also implements ICommand so a view model can bind to it. The parameterless constructor
 * only sets up the application and labels, while the constructor taking a delegate lets
 * Execute(object) run that delegate before the same download path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.IntegrationApi.Jobs;
using Garletor.MultiTrans.Integration.Core.Services.Workflow;
using Garletor.MultiTrans.Integration.Jobs;
using NLog;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Events;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;

namespace Garletor.MultiTrans.Integration.Actions
{
    
    /// <summary>
    /// ContextByType ties the action to MultiTransViewController, and ActionLayout puts it as a
    /// large button at position 0 of MultiTransPackageGroup.
    /// </summary>
    [Action(Id = "DownloadPackageAction_Id",
            Name = "DownloadPackageAction_Name",
            Description = "DownloadPackageAction_Description",
            Icon = "DownloadPackageAction_Icon",
            ContextByType = typeof(MultiTransViewController))]
    [ActionLayout(typeof(RibbonGroups.MultiTransPackageGroup), 0, DisplayType = DisplayType.Large)]
    [Shortcut(Keys.None)]
    internal class DownloadPackageAction : AbstractViewControllerAction<MultiTransViewController>, System.Windows.Input.ICommand
    {
        /// <summary>
        /// Callback run by Execute(object) before the download is queued; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private readonly Action<object> _action;
        private readonly AbstractApplication _app;
        /// <summary>
        /// Reads the application singleton once and takes the ribbon text and tooltip from the
        /// plugin resources.
        /// </summary>
        public DownloadPackageAction()
        {
            _app = ApplicationHost<GarletorTradosStudioApplication>.Application;
            Text = PluginResources.DownloadPackageAction_Name;
            ToolTipText = PluginResources.DownloadPackageAction_Description;
        }

        /// <summary>
        /// Chains to the parameterless constructor so _app and the labels are set before the
        /// callback is stored.
        /// </summary>
        public DownloadPackageAction(Action<object> action):this()
        {
            _action = action;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Always reports executable, so controls bound to this command are never disabled through
        /// it.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Runs the callback first (TasksViewModel passes one that switches the row font to bold),
        /// then takes the same download path as the ribbon button.
        /// </summary>
        public void Execute(object parameter)
        {
            _action.Invoke(parameter);
            Execute();
        }

        protected override void Execute()
        {
            // The controller is fetched on every call, so SelectedTask reflects the selection at
            // the moment of the click.
            MultiTransViewController multiTransViewController = _app.GetController<MultiTransViewController>();

            var task = multiTransViewController.SelectedTask;

            // With no task selected nothing is queued and only an info entry is logged.
            if (task == null)
            {
                LogManager.GetCurrentClassLogger().Info($"The selected task cannot be null!");
                return;
            }
            
            LogManager.GetCurrentClassLogger().Info($"Start Package download for {task.TaskId}");

            var job = new DownloadJob(task.TaskId);

            //Check job result and notify user/initiate subsequent processing when completed
            job.JobCompleted += (sender, args) =>
            {
                // Success alone is not enough: the result must also be a path to a file that
                // exists, otherwise control falls through to the error branch below.
                if (args.Success)
                {
                    if (args.Result is string localFile && File.Exists(localFile))
                    {
                        // Hands the downloaded file to the host to open as a project package,
                        // tagged with the view's icon path.
                        _app.GetService<IStudioEventAggregator>().Publish(new OpenProjectPackageEvent(localFile,
                            null, multiTransViewController.MultiTransProjectInfo.IconPath, "MultiTrans project"));
                        
                        LogManager.GetCurrentClassLogger().Info($"End Package download for {task.TaskId}");
                        return;
                    }
                }

                // Reached on failure, on cancellation or when the file is missing; args.Result
                // then holds the error or cancel text, and the same text is shown to the user.
                LogManager.GetCurrentClassLogger().Error($"Error occurred during Package download for {task.TaskId}; Message: {args.Result}");

                MessageBox.Show(args.Result as string);
            };

            //Add job to Studio's job queue and start it
            _app.GetService<IStudioEventAggregator>().Publish(new ExecuteExternalJobEvent(job));
        }

        /// <summary>
        /// Lets derived classes tell bound controls that CanExecute may have changed.
        /// </summary>
        protected virtual void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
