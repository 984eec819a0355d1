using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Threading;
using Garletor.Desktop.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;

namespace Garletor.MultiTrans.TerminologyProvider.Services
{
    /// <summary>
    /// Finds and replaces any strings in a project file
    /// </summary>
    public class ProjectFileContentRenamer : IDisposable
    {
        private readonly ProjectsController _projectsController;
        private readonly string _findText;
        private readonly string _replaceWith;
        /// <summary>
        /// Serializes handling of CurrentProjectChanged when the event is raised from several
        /// threads.
        /// </summary>
        private readonly object _lockObject = new object();

        private string _failedFilePath;

        /// <summary>
        /// Renames the project content from 'findText' to 'replaceWith'.
        /// </summary>
        /// <param name="findText">The find text.</param>
        /// <param name="replaceWith">The replace with.</param>
        public ProjectFileContentRenamer(string findText, string replaceWith)
        {
            _findText = findText;
            _replaceWith = replaceWith;
            _projectsController = ((AbstractApplication) ApplicationHost<GarletorTradosStudioApplication>.Application)
                .GetController<ProjectsController>();
        }

        /// <summary>
        /// Adds a event handler from the global project controller for when the current studio project is updated.
        /// Hooks into events to detect when the project file is made current by opening it after it has been written to.
        /// </summary>
        public void Initialize()
        {
            if (_projectsController != null)
            {
                // Removing before adding keeps the handler attached at most once when Initialize
                // is called repeatedly.
                _projectsController.CurrentProjectChanged -= ProjectsControllerOnCurrentProjectChanged;
                _projectsController.CurrentProjectChanged += ProjectsControllerOnCurrentProjectChanged;
            }
        }

        /// <summary>
        /// Handles the CurrentProjectChanged event of the Controller.
        /// After Studio starts up, find and replace content in the default project
        /// When a user opens a new project, close and reopen the project prior to any find and replace operation
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ProjectsControllerOnCurrentProjectChanged(object sender, EventArgs e)
        {
            var activeForm = ApplicationInstance.GetActiveForm();

            // With no active form there is no UI thread to marshal to, so the change is
            // dropped.
            if (activeForm == null) return;

            // The handler re-invokes itself on the form's UI thread, so the project checks
            // below always run on that thread.
            if (activeForm.InvokeRequired)
            {
                activeForm.Invoke((MethodInvoker) delegate { ProjectsControllerOnCurrentProjectChanged(sender, e); });
                return;
            }

            lock (_lockObject)
            {
                CheckProjectFile();
            }
        }

        /// <summary>
        /// Checks the project file.
        /// </summary>
        private void CheckProjectFile()
        {
            // ContextIdle defers the check until the dispatcher has finished its higher-priority
            // work.
            Dispatcher.CurrentDispatcher.Invoke(() =>
            {
                var selectedProject = _projectsController.CurrentProject;

                if (selectedProject != null)
                {
                    var selectedProjectInfo = selectedProject;

                    // Any read, close or reopen failure is swallowed, leaving the project in
                    // whatever state it reached.
                    try
                    {
                        var content = GetProjectFileContent(selectedProjectInfo.FilePath);

                        // Returning here leaves the project open and untouched, so a project that
                        // is reopened after the replacement finds no match and is not closed
                        // again.
                        if (!content.Contains(_findText)
                            || string.Equals(selectedProjectInfo.FilePath, _failedFilePath, StringComparison.OrdinalIgnoreCase))
                        {
                            return;
                        }

                        // The project is closed before its file is rewritten; reopening it from
                        // the same path afterwards picks up the replaced text.
                        _projectsController.Close(selectedProjectInfo);

                        // The rewrite is queued at ContextIdle so it runs after the close has been
                        // processed, not while the project is still open.
                        Dispatcher.CurrentDispatcher.Invoke(() =>
                        {
                            UpdateStudioProjectFile(selectedProjectInfo.FilePath, content);

                            // The reopened project raises CurrentProjectChanged again, which reads
                            // the file once more.
                            selectedProject = _projectsController.Add(selectedProjectInfo.FilePath);
                        }, DispatcherPriority.ContextIdle);
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }, DispatcherPriority.ContextIdle);
        }

        /// <summary>
        /// Updates the studio project file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="content">The content.</param>
        private void UpdateStudioProjectFile(string filePath, string content)
        {
            try
            {
                // Replace swaps every occurrence, for example two matches in the file give two
                // replacements.
                content = UpdateContent(content);

                // Passing false overwrites the file instead of appending, and the file is written
                // back as UTF-8.
                using (var streamWriter = new StreamWriter(filePath, false, Encoding.UTF8))
                {
                    streamWriter.Write(content);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }
            catch
            {
                _failedFilePath = filePath;
            }
        }

        /// <summary>
        /// Updates the content.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns></returns>
        private string UpdateContent(string content)
        {
            return content.Replace(_findText, _replaceWith);
        }

        /// <summary>
        /// Gets the project file content.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns></returns>
        private static string GetProjectFileContent(string filePath)
        {
            string content;

            // The file is read as UTF-8, matching the encoding used when it is written back.
            using (var streamReader = new StreamReader(filePath, Encoding.UTF8))
            {
                content = streamReader.ReadToEnd();
                streamReader.Close();
            }

            return content;
        }


        /// <summary>
        /// Removes the event handler.
        /// </summary>
        public void Dispose()
        {
            // Detaches the handler so the controller no longer calls into this instance after
            // disposal.
            if (_projectsController != null)
            {
                _projectsController.CurrentProjectChanged -= ProjectsControllerOnCurrentProjectChanged;
            }
        }
    }
}
