// Stand-in for the Garletor Studio host API (the host is absent): the studio application, its
// projects controller, the studio events and the default ribbon and menu locations.
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Jobs;
using Garletor.ProjectAutomation.FileBased;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal
{
    public class GarletorTradosStudioApplication : AbstractApplication
    {
    }
}

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;

    public static class GarletorTradosStudio
    {
        public static GarletorTradosStudioApplication Application => ApplicationHost<GarletorTradosStudioApplication>.Application;
    }

    /// <summary>
    /// The projects the host has, the open one and the selected ones.
    /// </summary>
    public class ProjectsController : AbstractController
    {
        private readonly List<FileBasedProject> _projects = new List<FileBasedProject>();
        private List<FileBasedProject> _selected = new List<FileBasedProject>();

        public event EventHandler CurrentProjectChanged;
        public event EventHandler SelectedProjectsChanged;

        public FileBasedProject CurrentProject { get; private set; }

        public IEnumerable<FileBasedProject> SelectedProjects => _selected;

        public IEnumerable<FileBasedProject> GetProjects() => _projects.ToList();

        /// <summary>
        /// Adds the project saved at the path to the list.
        /// </summary>
        public FileBasedProject Add(string projectFilePath)
        {
            var project = new FileBasedProject(projectFilePath);
            _projects.Add(project);
            return project;
        }

        /// <summary>
        /// Opens the project: it becomes the current one and the only selected one.
        /// </summary>
        public void Open(FileBasedProject project)
        {
            if (!_projects.Contains(project))
            {
                _projects.Add(project);
            }
            CurrentProject = project;
            _selected = new List<FileBasedProject> { project };
            CurrentProjectChanged?.Invoke(this, EventArgs.Empty);
            SelectedProjectsChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Close(FileBasedProject project)
        {
            _projects.Remove(project);
            if (_selected.Remove(project))
            {
                SelectedProjectsChanged?.Invoke(this, EventArgs.Empty);
            }
            if (CurrentProject == project)
            {
                CurrentProject = null;
                CurrentProjectChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Events
{
    /// <summary>
    /// Asks the host to run the job.
    /// </summary>
    public class ExecuteExternalJobEvent
    {
        public ExecuteExternalJobEvent(IExternalJobWithProgress job)
        {
            Job = job;
        }

        public IExternalJobWithProgress Job { get; }
    }

    /// <summary>
    /// Asks the host to open the project package at the path.
    /// </summary>
    public class OpenProjectPackageEvent
    {
        public OpenProjectPackageEvent(string packagePath, string projectFolder, string iconPath, string projectOrigin)
        {
            PackagePath = packagePath;
            IconPath = iconPath;
            ProjectOrigin = projectOrigin;
        }

        public string PackagePath { get; }
        public string IconPath { get; }
        public string ProjectOrigin { get; }
    }

    /// <summary>
    /// Asks the host to create the return package of the project and hand it to the job.
    /// </summary>
    public class CreateReturnPackageEvent
    {
        public CreateReturnPackageEvent(string projectId, IExternalJobWithProgress job)
        {
            ProjectId = projectId;
            Job = job;
        }

        public string ProjectId { get; }
        public IExternalJobWithProgress Job { get; }
    }

    public class RefreshProjectsEvent
    {
    }
}

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Extensions
{
    /// <summary>
    /// A page of the host's settings dialog; DataSource is the settings bundle it edits.
    /// </summary>
    public abstract class AbstractSettingsPage : IDisposable
    {
        public object DataSource { get; set; }

        public abstract object GetControl();

        public virtual void OnActivate()
        {
        }

        public virtual void ResetToDefaults()
        {
        }

        public virtual bool ValidateInput() => true;

        public virtual void Save()
        {
        }

        public virtual void AfterSave()
        {
        }

        public virtual void Cancel()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Presentation.DefaultLocations
{
    public static class TranslationStudioDefaultRibbonTabs
    {
        public class HomeRibbonTabLocation
        {
        }
    }

    public static class TranslationStudioDefaultContextMenus
    {
        public class ProjectsContextMenuLocation
        {
        }
    }
}
