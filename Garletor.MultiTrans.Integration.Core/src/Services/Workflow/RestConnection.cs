using System;
using System.Linq;
using Newtonsoft.Json;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using UserCredentials = Garletor.MultiTrans.Integration.Core.Identity.UserCredentials;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow
{
    public class RestConnection : AbstractConnection, IRestConnection
    {
        private readonly object _lockObject = new object();

        public RestConnection(IEncryptedDisk<Identity.Identity> identityCache, ConnectionType connectionType) : base(identityCache, connectionType)
        {
        }

        public IRestService RestService { get; private set; }

        /// <summary>
        /// Get the token for the connection if the user is logged in.
        /// If not return null
        /// </summary>
        public string RestToken
        {
            get
            {
                // Returns null without contacting the server when there is no service or the user
                // name or password is empty.
                if (Credentials == null || RestService == null || string.IsNullOrEmpty(Credentials.UserName) ||
                    string.IsNullOrEmpty(Credentials.Password))
                    return null;

                // Each read authenticates again with the stored user name and password, so every
                // access is a server round trip and the token returned is a new one.
                var authentication = RestService.AuthenticateUser(Credentials.UserName, Credentials.Password);
                return !authentication.SuccessfulLogin ? null : authentication.Token;
            }
        }

        /// <summary>
        /// Logs into the server, uses the last successfully logged in user otherwise,
        /// if not setup authentication, non authenticated work will need to be done within endpoint
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="credentials">If passed in will use these credentials</param>
        /// <param name="showLoginDialog"></param>
        /// <returns></returns>
        public override bool EnsureLoggedIn(Uri uri, ICredentials credentials = null, bool showLoginDialog = true)
        {
            // Set before any attempt so the URI is kept even when no login succeeds.
            Uri = uri;

            // check the passed in credentials, else get the last logged in user
            var identity = GetIdentity(uri, credentials);

            // Start a passive log in, if the user is not currently logged in, and they have an identity, we can try to log them in
            if (!IsLoggedIn && identity != null)
                PassiveLogIn(identity);

            // At this point nothings worked, lets continue to ask for credentials
            if (!IsLoggedIn & showLoginDialog)
                // any actions that rely on this, should create a new connection instance and use this method to ensure authentication,
                // this will eliminate this code being called, and multiple login windows appearing...
                lock (_lockObject)
                    GetUserCredentials();

            return IsLoggedIn;
        }

        /// <summary>
        /// Get the last logged in user based on the Uri, if a username was passed in, we should use that
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="credentials"></param>
        /// <returns></returns>
        private Identity.Identity GetIdentity(Uri uri, ICredentials credentials)
        {
            // The cache is expected to hold at most one identity; when it is empty this yields
            // null.
            var identity = IdentityCache.ReadAll().FirstOrDefault(); // we only have one identity for multitrans

            // If there is a username passed in, we should use this, and look to a connection override method to get credentials for this
            if (!string.IsNullOrEmpty(credentials?.UserName) && !string.IsNullOrEmpty(credentials.UserName))
                identity = new Identity.Identity(uri.AbsoluteUri) { Credentials = credentials as UserCredentials };
            return identity;
        }

        /// <summary>
        /// Logsoff a user, so they need to use their credentials to log back in
        /// </summary>
        public override void LogOff()
        {
            base.LogOff();
            NLog.LogManager.GetCurrentClassLogger().Info("Logged off");
        }

        public override bool Login(string serverAddress, string userName, string password, bool persist)
        {
            // Logging off first means a failed attempt below never leaves the previous session or
            // service marked as active.
            LogOff(); // ensure we are logged off before we start logging into a new connection
            Uri = GetUri(serverAddress);
            if (Uri == null)
                throw new AggregateException("The remote name could not be resolved");

            // Credentials are assigned before validation, so they stay set on the connection even
            // when the check below throws.
            Credentials = new UserCredentials { UserName = userName, Password = password };

            if (string.IsNullOrEmpty(Credentials?.UserName) || string.IsNullOrEmpty(Credentials?.Password)) 
                throw new AggregateException("The username or password cannot be null!");

            var auth = Login(Uri, Credentials);
            IsLoggedIn = auth.SuccessfulLogin;
            // Listeners are notified for both outcomes, including a failed login.
            OnLoginStatusChanged(IsLoggedIn);

            // The identity is saved only after a successful authentication.
            if (IsLoggedIn)
                SaveIdentity(persist, Uri.AbsoluteUri);

            return IsLoggedIn;
        }

        private bool PassiveLogIn(Identity.Identity identity)
        {
            // Cleared first so a failed or skipped attempt always leaves the connection marked as
            // logged off.
            IsLoggedIn = false;

            Uri = GetUri(identity?.Key);
            if (Uri == null) return false;

            Credentials = new UserCredentials
            {
                UserName = identity?.Credentials?.UserName,
                Password = identity?.Credentials?.Password
            };

            // Both values must be non-empty; an identity with a missing user name or password is
            // not sent to the server and the call leaves the user logged off.
            if (!string.IsNullOrEmpty(Credentials.UserName) && !string.IsNullOrEmpty(Credentials.Password))
            {
                var authentication = Login(Uri, Credentials);
                IsLoggedIn = authentication.SuccessfulLogin;
                return IsLoggedIn;
            }

            return false;
        }

        private IAuthentication Login(Uri uri, ICredentials credentials)
        {
            RestService = new WorkflowService(this, uri.AbsoluteUri.TrimEnd('/'));
            return RestService.AuthenticateUser(credentials.UserName, credentials.Password);
        }
    }
}
