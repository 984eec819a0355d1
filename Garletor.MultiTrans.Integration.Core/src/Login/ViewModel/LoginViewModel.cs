/*
 * Backs the login window with bindable fields, localized labels and a sign-in command. The fields
 * are prefilled from the connection's stored user name and URI; the password is never prefilled.
 * SignIn validates and trims the input, then calls the connection's Login on a background task. A
 * continuation then shows a wrong-credentials message or closes the window through CloseCommand.
 * IsInProgress is raised around the attempt so the view can disable input, and IsNotInProgress is
 * derived from it.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using Newtonsoft.Json;
using NLog;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Extensions;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.MultiTrans.Integration.Core.Commands;
using System.Windows.Input;
using System.Windows.Interop;
using Garletor.MultiTrans.Integration.Core.Interfaces;

namespace Garletor.MultiTrans.Integration.Core.Login.ViewModel
{
    public class LoginViewModel : INotifyPropertyChanged
    {
        private bool _isInProgress;
        private string _validationMessage;
        private readonly IConnection _connection;

        private string _username;
        private string _password;
        private string _serverAddress;
        private bool _rememberMe;

        public LoginViewModel(IConnection connection, ICommand closeCommand)
        {
            _connection = connection;
            CloseCommand = closeCommand;
            // With a null connection, or one without credentials or URI, these fields start empty.
            Username = _connection?.Credentials?.UserName;
            ServerAddress = connection?.Uri?.AbsoluteUri;
        }

        #region Properties

        public ICommand CloseCommand { get; }

        public string ServerAddress
        {
            get => _serverAddress;
            set
            {
                _serverAddress = value;
                OnPropertyChanged("ServerAddress");
            }
        }

        public string Username
        {
            get => _username;
            set
            {
                _username = value;
                OnPropertyChanged("Username");
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                _password = value;
                OnPropertyChanged("Password");
            }
        }

        public string ValidationMessage
        {
            get => _validationMessage;
            set
            {
                _validationMessage = value;
                OnPropertyChanged("ValidationMessage");
            }
        }

        public bool IsInProgress
        {
            get => _isInProgress;
            set
            {
                _isInProgress = value;
                // IsNotInProgress has no setter of its own, so its change notification must be
                // raised here for bindings to it to refresh.
                OnPropertyChanged("IsNotInProgress");
                OnPropertyChanged("IsInProgress");
            }
        }

        public bool RememberMe
        {
            get => _rememberMe;
            set
            {
                _rememberMe = value;
                OnPropertyChanged("RememberMe");
            }
        }

        public string UserNameLabel => StringResources.Username;

        public string PasswordLabel => StringResources.Password;

        public string ServerAddressLabel => StringResources.ServerAddress;

        /// <summary>
        /// With no connection or an unlisted connection type, the label part stays empty and only
        /// the surrounding SignInMultitrans text is shown.
        /// </summary>
        public string SignInLabel
        {
            get
            {
                var label = string.Empty;
                if (_connection != null)
                {
                    switch (_connection.ConnectionType)
                    {
                        case ConnectionType.Workflow:
                            label = StringResources.SignInLabel_Workflow;
                            break;
                        case ConnectionType.Translation:
                            label = StringResources.SignInLabel_Translation;
                            break;
                        case ConnectionType.Terminology:
                            label = StringResources.SignInLabel_Terminology;
                            break;
                    }
                }
                return string.Format(StringResources.SignInMultitrans, label);
            }
        }

        public string SignInLabelShort => StringResources.SignIn;

        public bool IsNotInProgress => !_isInProgress;

        public string RememberMeLabel => StringResources.RememberMe;

        /// <summary>
        /// A new handler is created every time this property is read.
        /// </summary>
        public ICommand SigninCommand => new CommandHandler(SignIn, true);

        #endregion
        #region Methods

        private void SignIn()
        {

            ValidationMessage = string.Empty;
            IsInProgress = true;

            // The check runs before trimming, so a whitespace-only value passes it and is sent to
            // Login as an empty string.
            if (string.IsNullOrEmpty(Username) ||
                string.IsNullOrEmpty(Password) ||
                string.IsNullOrEmpty(ServerAddress))
            {
                ValidationMessage = StringResources.FillInSignInDetails;
                IsInProgress = false;
                return;
            }

            bool? validLogin = null;

            Username = Username.Trim();
            Password = Password.Trim();
            ServerAddress = ServerAddress.Trim();

            // Login runs on a separate task so the window stays responsive while it waits for the
            // server.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    validLogin = _connection.Login(ServerAddress, Username, Password, RememberMe);
                    NLog.LogManager.GetCurrentClassLogger().Info("Login was " +((validLogin.Value) ? "successful" : "not successful"));
                }
                catch (Exception ex)
                {
                    // A connection failure sets its own message and rethrows so the task faults;
                    // validLogin stays null, so the continuation neither shows the
                    // wrong-credentials message nor closes the window.
                    NLog.LogManager.GetCurrentClassLogger().Error(ex);
                    ValidationMessage = StringResources.CannotConnectToServer;
                    IsInProgress = false;
                    throw;
                }

            }).ContinueWith(previousTask =>
            {
                // Trace: Login returns false, so the credentials message is shown and the window
                // stays open; Login returns true, so the task ran to completion and the window is
                // closed.
                if (validLogin != null && !validLogin.Value)
                {
                    ValidationMessage = StringResources.WrongUsernameOrPassword;
                }
                else if (previousTask.Status == TaskStatus.RanToCompletion)
                {
                    CloseCommand.Execute(this);
                }

                IsInProgress = false;
                // Asks WPF to re-evaluate the commands' CanExecute now that the attempt has
                // finished.
                CommandManager.InvalidateRequerySuggested();
            });

        }

        #endregion
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters pass property names explicitly; with no argument, CallerMemberName supplies
        /// the caller's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
