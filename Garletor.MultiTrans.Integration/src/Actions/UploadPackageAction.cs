/*
 * Ribbon and project context menu action that sends the selected project back as a return package.
 * Its constructor subscribes to selection changes on ProjectsController. The action is enabled
 * only when the view controller's connection is logged in and exactly one project is selected that
 * is not completed and has the MultitransProjectSettings group. On execute it reads the stored
 * task id and publishes a CreateReturnPackageEvent carrying an UploadJob, which leaves building
 * the package and running the job to the host.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.MultiTrans.Integration.Jobs;
using Garletor.ProjectAutomation.FileBased;
using NLog;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Events;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations;

namespace Garletor.MultiTrans.Integration.Actions
{
    [Action(Id = "UploadPackageAction_Id",
        Name = "UploadPackageAction_Name",
        Description = "UploadPackageAction_Description",
        Icon = "UploadPackageAction_Icon",
        ContextByType = typeof(ProjectsController))]
    [ActionLayout(typeof(RibbonGroups.MultiTransPackageGroup), 0, DisplayType = DisplayType.Large)]
    [ActionLayout(typeof(TranslationStudioDefaultContextMenus.ProjectsContextMenuLocation), 5, DisplayType.Default, "", true)]
    [Shortcut(Keys.None)]
    public class UploadPackageAction : AbstractViewControllerAction<ProjectsController>
    {
        /// <summary>
        /// Both controllers are resolved once in the constructor and kept for the lifetime of the
        /// action, since the selection handler reads them on every change.
        /// </summary>
        private readonly AbstractApplication _app;
        private readonly ProjectsController _projectsController;
        private readonly MultiTransViewController _multiTransViewController;

        public UploadPackageAction()
        {
            _app = ApplicationHost<GarletorTradosStudioApplication>.Application;
            _projectsController = _app.GetController<ProjectsController>();
            // Enabled is recomputed only when the selection changes, not when the login state
            // changes.
            _projectsController.SelectedProjectsChanged += ProjectsControllerSelectedProjectsChangedHandler;
            _multiTransViewController = _app.GetController<MultiTransViewController>();

            Text = PluginResources.UploadPackageAction_Name;
            ToolTipText = PluginResources.UploadPackageAction_Description;
        }

        private void ProjectsControllerSelectedProjectsChangedHandler(object sender, EventArgs e)
        {
            // SelectedProjects?.Count() == 1 is false for a null collection as well as for zero or
            // several projects, so a multi-selection disables the action.
            if (_multiTransViewController.Connection.IsLoggedIn && _projectsController.SelectedProjects?.Count() == 1)
            {
                FileBasedProject selectedProject = _projectsController.SelectedProjects?.FirstOrDefault();
                if (selectedProject != null)
                {
                    // A project qualifies only if it is not completed and its settings contain the
                    // group that holds the task id read in Execute.
                    Enabled = !selectedProject.GetProjectInfo().IsCompleted &&
                              selectedProject.GetSettings().ContainsSettingsGroup("MultitransProjectSettings");
                    return; 
                }
            }
            // Every other case, including a logged-out connection, falls through to disabled.
            Enabled = false;
        }

        protected override void Execute()
        {
            var projectsController = _app.GetController<ProjectsController>();
            var selectedProjects = projectsController.SelectedProjects;

            // Guards only against a null collection.
            if (selectedProjects == null)
            {
                LogManager.GetCurrentClassLogger().Info($"The selected project cannot be null!");
                return;
            }

            // Only the first project is used; the enabling rule above allows exactly one.
            var selectedProject = selectedProjects.ElementAt(0);
            // The task id stored in the project settings ties the return package to the remote
            // task.
            var taskId = selectedProject.GetSettings().GetSettingsGroup<MultitransProjectSettings>().TaskId;
            var selectedProjectId = selectedProject.GetProjectInfo().Id.ToString();

            // The event carries the project id and the job; UploadJob expects the path of the
            // built package in its JobData when it runs.
            _app.GetService<IStudioEventAggregator>().Publish(new CreateReturnPackageEvent(selectedProjectId, new UploadJob(taskId)));

            LogManager.GetCurrentClassLogger().Info($"Upload package with taskId {taskId.Value}");
        }
    }
}
