/*
 * Keeps one client session to a server alive: it opens the session from explicit credentials or
 * from identities in an encrypted cache, then pings it on every timer tick. Both Login and
 * EnsureLoggedIn resolve the base-class Uri, set Credentials and call the private static Login.
 * That method picks the secure or plain Connect overload from the URI scheme. The connect result's
 * Session and Succeeded fill ClientSession and IsLoggedIn, which the tick handler reads alongside
 * these calls. LogOff and Dispose both end the session, but only LogOff clears ClientSession.
 */
using MultiTrans.SearchAPI;
using NLog;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using System;
using System.Linq;
using System.Timers;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers
{
    public class SessionConnection : AbstractConnection, ISessionConnection
    {
        /// <summary>
        /// Serializes the GetUserCredentials call in EnsureLoggedIn so two concurrent callers
        /// cannot run it at once; nothing else locks on it.
        /// </summary>
        private readonly object _lockObject = new object();

        /// <summary>
        /// The default timer starts at once and fires every 60000 ms, so a logged-in session is
        /// pinged once a minute.
        /// </summary>
        public SessionConnection(IEncryptedDisk<Identity.Identity> identityCache, ConnectionType connectionType)
            : this(identityCache, connectionType, new SessionConnectionTimer(60000))
        {
        }

        /// <summary>
        /// The handler is attached before any login, so ticks can arrive while ClientSession is
        /// still null; the handler checks for that.
        /// </summary>
        public SessionConnection(IEncryptedDisk<Identity.Identity> identityCache, ConnectionType connectionType, ISessionConnectionTimer connectionTimer) : base(identityCache, connectionType)
        {
            _connectionTimer = connectionTimer;
            _connectionTimer.OnElapsedTime += OnElapsedConnectionTime; 
        }

        private readonly ISessionConnectionTimer _connectionTimer;
        /// <summary>
        /// Holds whatever Session the connect result carried, even when Succeeded was false, until
        /// LogOff clears it.
        /// </summary>
        public ClientSession ClientSession { get; private set; }

        /// <summary>
        /// ClientSession is logged off, disposed and set to null, so a later LogOff or
        /// Dispose does not reach the same instance again.
        /// </summary>
        public override void LogOff()
        {
            // Base LogOff runs first; the session is then logged off on the server before being
            // disposed.
            base.LogOff();
            if (ClientSession != null)
            {
                ClientSession.Logoff();
                ClientSession.Dispose();
                ClientSession = null;
            }

            // Logged even when no session was open.
            LogManager.GetCurrentClassLogger().Info("Logged off");
        }

        /// <summary>
        /// Does the login
        /// </summary>
        /// <param name="serverAddress"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="persist"></param>
        /// <returns></returns>
        public override bool Login(string serverAddress, string userName, string password, bool persist)
        {
            // Dropping the current session first means a failed attempt leaves the connection
            // logged off rather than still on the old server.
            LogOff(); // logoff previous session if available

            // A null Uri from the base GetUri is reported as an unresolvable host before any
            // credentials are checked.
            Uri = GetUri(serverAddress);
            if (Uri == null)
            {
                throw new AggregateException("The remote name could not be resolved");
            }
            Credentials = new UserCredentials { UserName = userName, Password = password };

            // An empty user name or password throws here and never reaches the server.
            if (string.IsNullOrEmpty(Credentials?.UserName) || string.IsNullOrEmpty(Credentials?.Password))
            {
                throw new AggregateException("The username or password cannot be null!");
            }

            ClientSessionResult loginResult = Login(Uri, Credentials);
            ClientSession = loginResult.Session;
            IsLoggedIn = loginResult.Succeeded;
            // Listeners are notified before the success check, so a failed attempt raises the
            // event with false and then throws.
            OnLoginStatusChanged(IsLoggedIn);

            if (IsLoggedIn)
            {
                // The identity is saved under the host name only, with the persist flag passed
                // through unchanged.
                SaveIdentity(persist, Uri.Host);
            }
            else
            {
                // Failure is reported as an exception carrying the connect result's error code
                // instead of a false return.
                throw new AggregateException($"Unexpected Exception: {loginResult.ErrorCode}");
            }

            return IsLoggedIn;
        }


        /// <summary>
        /// Tries a silent login from a cached or supplied identity, then, if that fails and the
        /// dialog is allowed, GetUserCredentials; an already logged-in connection skips both and
        /// only has Uri refreshed.
        /// </summary>
        public override bool EnsureLoggedIn(Uri uri, ICredentials credentials = null, bool showLoginDialog = true)
        {
            // Only the host is passed, so any scheme or path on the argument is dropped here.
            Uri = GetUri(uri?.Host);

            Identity.Identity identity = GetIdentity(uri, credentials);

            if (IsLoggedIn == false && identity != null)
            {
                // A cached identity may lack a password; it is borrowed only when the user names
                // match, e.g. cached translator1 with no password plus supplied translator1/pw
                // gives translator1/pw.
                if (string.IsNullOrEmpty(identity.Credentials.Password))
                {
                    if (credentials?.UserName == identity.Credentials.UserName)
                    {
                        identity.Credentials.Password = credentials?.Password;
                    }
                }

                // The return value is ignored; IsLoggedIn, set inside PassiveLogIn, carries the
                // outcome to the next check.
                PassiveLogIn(identity);
            }

            if (IsLoggedIn == false && showLoginDialog)
            {
                lock (_lockObject)
                {
                    GetUserCredentials();
                }
            }

            return IsLoggedIn;
        }

        #region Setup or extend needed functionallity as a refactor solution to the classical one and not MTS.Net oriented.
        /// <summary>
        /// Takes the first cached identity whose key ends with the host, so host server1 matches
        /// both server1 and abcserver1; a null uri matches only keys ending in [ignore]. Supplied
        /// credentials with a user name replace that match with a new identity, and the as cast
        /// leaves Credentials null if they are not UserCredentials.
        /// </summary>
        private Identity.Identity GetIdentity(Uri uri, ICredentials credentials)
        {
            //Check credentials
            Identity.Identity identity = IdentityCache.ReadAll().FirstOrDefault(a => a.Key.EndsWith(uri?.Host ?? "[ignore]"));
            if (string.IsNullOrEmpty(credentials?.UserName) == false && !string.IsNullOrEmpty(credentials.UserName))
            {
                identity = new Identity.Identity(uri?.Host)
                {
                    Credentials = credentials as UserCredentials
                };
            }

            return identity;
        }

        /// <summary>
        /// Unlike the public Login, this raises no status event, saves no identity and does not log
        /// off first; it connects only when the identity key resolves and both user name and
        /// password are non-empty.
        /// </summary>
        private bool PassiveLogIn(Identity.Identity identity)
        {
            IsLoggedIn = false;
            Uri = GetUri(identity?.Key);
            if (Uri == null)
            {
                return false;
            }

            Credentials = new UserCredentials
            {
                UserName = identity?.Credentials?.UserName,
                Password = identity?.Credentials?.Password
            };

            //Check if username and password is null
            if (string.IsNullOrEmpty(Credentials.UserName) == false && !string.IsNullOrEmpty(Credentials.Password))
            {
                ClientSessionResult loginResult = Login(Uri, Credentials);
                ClientSession = loginResult.Session;
                IsLoggedIn = loginResult.Succeeded;

                return loginResult.Succeeded;
            }            

            return false;
        }
        #endregion


        private static ClientSessionResult Login(Uri uri, ICredentials credentials)
        {
            bool isSecure = uri.Scheme.StartsWith("https", StringComparison.InvariantCultureIgnoreCase) || uri.Scheme.StartsWith("multitrans", StringComparison.InvariantCultureIgnoreCase);
            string server = uri.Host.TrimEnd('/');

            if (!isSecure)
            {
                return ClientSession.Connect(server,
                    credentials.UserName,
                    credentials.Password);
            }

            return ClientSession.Connect(server,
                true,
                credentials.UserName,
                credentials.Password);
        }

        /// <summary>
        /// Pings on each tick only while logged in; the null-conditional skips the ping when
        /// ClientSession has been cleared.
        /// </summary>
        private void OnElapsedConnectionTime(object sender, ElapsedEventArgs e)
        {
            if (IsLoggedIn)
            {
                ClientSession?.Ping();
            }
        }

        /// <summary>
        /// Unhooks and disposes the timer, then logs off and disposes the session; unlike LogOff it
        /// leaves ClientSession and IsLoggedIn as they were and calls no base method.
        /// </summary>
        public void Dispose()
        {
            if (_connectionTimer != null)
            {
                _connectionTimer.OnElapsedTime -= OnElapsedConnectionTime;
                _connectionTimer.Dispose();
            }

            if (ClientSession != null)
            {
                ClientSession.Logoff();
                ClientSession.Dispose();
            }

        }
    }
}
