/*
 * View model behind the task list. It tracks login state from an IRestConnection, fetches active
 * tasks through WorkflowService into an observable collection of TaskViewModel, and exposes login,
 * logout, refresh and download commands for binding. The connection's LoginStatusChanged event
 * keeps the two button flags opposite each other, and Dispose detaches that handler so the
 * connection no longer holds this object. A successful login through LoginCommand also publishes a
 * ConnectionNotificationEvent and reloads the tasks, while logging out clears the list.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.MultiTrans.Integration.Actions;
using Garletor.MultiTrans.Integration.Core;
using Garletor.MultiTrans.Integration.Core.Commands;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Workflow;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task;
using NLog;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;

namespace Garletor.MultiTrans.Integration.ViewModel
{
    public class TasksViewModel:INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Starts as an empty collection so bindings have a list before the first refresh.
        /// </summary>
        private ObservableCollection<TaskViewModel> _tasks = new ObservableCollection<TaskViewModel>();
        private bool _isLogoutButtonEnabled;
        private bool _isLoginButtonEnabled;
        private TaskViewModel _selectedTask;

        private ICommand _loginCommand;
        private ICommand _logoutCommand;
        private ICommand _refreshCommand;
        /// <summary>
        /// May be null; every command handler checks it and then does nothing.
        /// </summary>
        private readonly IRestConnection _connection;
        private ICommand _createProject;
        /// <summary>
        /// Font weight for the grid rows; it is regular until the download command switches it to
        /// bold.
        /// </summary>
        private FontWeight _dataGridRowFontWeight;

        public TasksViewModel(ICommand closeCommand,IRestConnection connection)
        {
            _connection = connection;
            _dataGridRowFontWeight = FontWeights.Regular;
            CloseCommand = closeCommand;
            // With no connection both flags resolve as logged out: login enabled, logout disabled.
            SetLoginButtonsEnablingStatus(_connection?.IsLoggedIn ?? false);
            if (_connection != null)
            {
                _connection.LoginStatusChanged += Connection_LoginStatusChanged;
            }
        }

        public ICommand CloseCommand { get; }

        public string SignInLabel => PluginResources.SignIn;

        public string SignOutLabel => PluginResources.SignOut;

        public string RefreshLabel => PluginResources.Refresh;

        public bool IsLogoutButtonEnabled
        {
            get => _isLogoutButtonEnabled;
            set
            {
                _isLogoutButtonEnabled = value;
                OnPropertyChanged(nameof(IsLogoutButtonEnabled));
            }
        }

        public bool IsLoginButtonEnabled
        {
            get => _isLoginButtonEnabled;
            set
            {
                _isLoginButtonEnabled = value;
                OnPropertyChanged(nameof(IsLoginButtonEnabled));
            }
        }

        /// <summary>
        /// The collection is replaced as a whole on refresh, so the setter must raise
        /// PropertyChanged for the grid to rebind.
        /// </summary>
        public ObservableCollection<TaskViewModel> Tasks
        {
            get => _tasks;
            set
            {
                _tasks = value;
                OnPropertyChanged(nameof(Tasks));
            }
        }

        public TaskViewModel SelectedTask
        {
            get => _selectedTask;
            set
            {
                _selectedTask = value;
                OnPropertyChanged(nameof(SelectedTask));
            }
        }

        public FontWeight DataGridRowFontWeight
        {
            get => _dataGridRowFontWeight;
            set
            {
                _dataGridRowFontWeight = value;
                OnPropertyChanged(nameof(DataGridRowFontWeight));
            }
        }

        /// <summary>
        /// Each command is created on first access and cached, so bindings always get the same
        /// instance.
        /// </summary>
        public ICommand LogoutCommand
        {
            get { return _logoutCommand ?? (_logoutCommand = new CommandHandler(LogOff, true)); }
        }

        public ICommand LoginCommand
        {
            get { return _loginCommand ?? (_loginCommand = new CommandHandler(OpenLogInPopup, true)); }
        }
        
        public ICommand RefreshCommand
        {
            get { return _refreshCommand ?? (_refreshCommand = new CommandHandler(RefreshTasks, true)); }
        }
        
        /// <summary>
        /// Binds DownloadPackageAction as an ICommand; its callback sets the row font to bold
        /// before the download is queued.
        /// </summary>
        public ICommand CreateProject
        {
            get
            {
                return _createProject ?? (_createProject = new DownloadPackageAction(ChangeFont));
            }            
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OpenLogInPopup()
        {
            if (_connection == null)
            {
                return;
            }
            // After the prompt, IsLoggedIn decides whether anything else happens; a failed or
            // dismissed login leaves the state unchanged.
            _connection?.EnsureLoggedIn(_connection.Uri, null, true);

            //We perform refresh of tasks in case of successful logon.
            //This refresh is explicitly performed here because the view 
            //itself has no knowledge about the connection object 
            if (_connection.IsLoggedIn)
            {
                // Tells other listeners about the new connection under the name
                // "MultiTransWorkflow", with its Uri and credentials.
                ApplicationHost<Garletor.TranslationStudioAutomation.IntegrationApi.Internal.GarletorTradosStudioApplication>
                    .Application.GetService<IStudioEventAggregator>().Publish(new Core.Events.ConnectionNotificationEvent("MultiTransWorkflow", _connection.Uri, _connection.Credentials));

                // The flags are set here directly as well as through LoginStatusChanged.
                IsLogoutButtonEnabled = true;
                IsLoginButtonEnabled = false;
                RefreshTasks();
            }
        }

        private void LogOff()
        {
            if (_connection == null)
            {
                return;
            }

            // The list is cleared in place, so bindings to the existing collection empty at once.
            _connection.LogOff();
            Tasks?.Clear();
            IsLogoutButtonEnabled = false;
            IsLoginButtonEnabled = true;
        }

        private void SetLoginButtonsEnablingStatus(bool isLoggedIn)
        {
            IsLogoutButtonEnabled = isLoggedIn;
            IsLoginButtonEnabled = !isLoggedIn;
        }

        private void RefreshTasks()
        {
            if (_connection == null)
            {
                return;
            }

            // A logged-out connection leaves the current list as it is.
            if (_connection.IsLoggedIn)
            {
                // The fetch is synchronous, so the caller waits until the server answers.
                Tasks result = new WorkflowService(_connection).GetActiveTasks();
                Tasks = CreateTasks(result);
            }
        }

        private static ObservableCollection<TaskViewModel> CreateTasks(Tasks result)
        {
            ObservableCollection<TaskViewModel> tasks = new ObservableCollection<TaskViewModel>();
            // Each entry of result.TaskList is wrapped in its own TaskViewModel, keeping the
            // server's order.
            foreach (var task in result.TaskList)
            {
                tasks.Add(new TaskViewModel(task));
            }

            return tasks;
        }

        /// <summary>
        /// The parameter is ignored; nothing in this class sets the weight back to regular.
        /// </summary>
        private void ChangeFont(object obj)
        {
            DataGridRowFontWeight = FontWeights.Bold;
        }

        /// <summary>
        /// e carries the new logged-in state.
        /// </summary>
        private void Connection_LoginStatusChanged(object sender, bool e)
        {
            SetLoginButtonsEnablingStatus(e);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Only unsubscribes from the connection; the connection itself is neither logged off nor
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            if (_connection != null)
            {
                _connection.LoginStatusChanged -= Connection_LoginStatusChanged;
            }
        }
    }
}
