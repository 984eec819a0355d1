using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Workflow;
using Garletor.MultiTrans.Integration.View;
using Garletor.MultiTrans.Integration.ViewModel;
using NLog;

namespace Garletor.MultiTrans.Integration
{
    /// <summary>
    /// Controller of the MultiTrans task panel. It holds the workflow connection, whose identity
    /// cache the providers read too, and the task selected in the panel.
    /// </summary>
    [View(Id = "MultiTransView", Name = "MultiTrans", Description = "MultiTrans workflow tasks")]
    public class MultiTransViewController : AbstractViewController, IViewController
    {
        private TasksViewModel _tasksViewModel;
        private Control _contentControl;

        public IConnection Connection { get; private set; }

        public TaskViewModel SelectedTask { get; set; }

        public MultiTransProjectInfo MultiTransProjectInfo { get; } = new MultiTransProjectInfo();

        /// <summary>
        /// Signs in passively with the remembered identity; no login window is shown at start, and a
        /// server that cannot be reached leaves the connection signed out.
        /// </summary>
        protected override void Initialize()
        {
            var identityCache = new EncryptedDisk<Identity>(new IdentityLocator("MultiTransIdentityCredentials").GetPath());
            Connection = new RestConnection(identityCache, ConnectionType.Workflow);
            try
            {
                Connection.EnsureLoggedIn(null, null, false);
            }
            catch (Exception exception)
            {
                LogManager.GetCurrentClassLogger().Error(exception, "Passive sign-in to the workflow server failed");
            }
        }

        protected override Control GetContentControl()
        {
            if (_contentControl == null)
            {
                _contentControl = CreateContentControl();
                RefreshMultiTransView();
            }
            return _contentControl;
        }

        /// <summary>
        /// Reloads the panel's tasks when the panel exists.
        /// </summary>
        public void RefreshMultiTransView()
        {
            if (_contentControl != null)
            {
                RefreshTasks();
            }
        }

        private Control CreateContentControl()
        {
            _tasksViewModel = new TasksViewModel(null, Connection as IRestConnection);
            _tasksViewModel.PropertyChanged += TasksViewModel_PropertyChanged;
            return new ElementHost { Child = new TasksView { DataContext = _tasksViewModel }, Dock = DockStyle.Fill };
        }

        private void RefreshTasks()
        {
            _tasksViewModel.RefreshCommand.Execute(null);
        }

        private void TasksViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TasksViewModel.SelectedTask))
            {
                SelectedTask = _tasksViewModel.SelectedTask;
            }
        }
    }
}
