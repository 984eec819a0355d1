/*
 * Provides the shared base for server connections. It holds the current URI, credentials,
 * logged-in flag and an encrypted identity cache whose entries are stored under the URI's
 * DnsSafeHost. Subclasses supply Login and EnsureLoggedIn. GetUserCredentials shows the login
 * window on its own STA thread and blocks until it closes. LogOff keeps the cached user name but
 * blanks the password, resets the connection state and raises LoginStatusChanged.
 * CredentialsToString and GetCredentials write and read the same "host=…;userName=…;password=…"
 * format, and GetUri turns user-typed addresses into absolute URIs.
 */
using NLog;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Extensions;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Login.View;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms.Integration;
using System.Windows.Interop;

namespace Garletor.MultiTrans.Integration.Core.Services
{
    public abstract class AbstractConnection : IConnection
    {
        public event EventHandler<bool> LoginStatusChanged;

        public bool IsLoggedIn { get; set; }

        public Uri Uri { get; set; }

        public ICredentials Credentials { get; set; }

        public IEncryptedDisk<Identity.Identity> IdentityCache { get; }

        /// <summary>
        /// Serializes GetUserCredentials, so callers on different threads can show only one login
        /// window at a time for this connection.
        /// </summary>
        private readonly object _lockObject = new object();

        protected AbstractConnection(IEncryptedDisk<Identity.Identity> identityCache, ConnectionType connectionType)
        {
            IdentityCache = identityCache;
            ConnectionType = connectionType;
        }

        public abstract bool Login(string serverAddress, string userName, string password, bool persist);

        public abstract bool EnsureLoggedIn(Uri uri, ICredentials credentials = null, bool showLoginDialog = true);

        public virtual ConnectionType ConnectionType { get; }

        public virtual void LogOff()
        {
            if (Uri == null)
            {
                return;
            }

            // An entry matches when its key equals the absolute URI (ignoring case) or ends with
            // the host name; the first match is used.
            var identity =
                IdentityCache.ReadAll().FirstOrDefault(
                    p =>
                        string.Compare(p.Key, Uri.AbsoluteUri,
                            StringComparison.InvariantCultureIgnoreCase) == 0 || p.Key.EndsWith(Uri.Host));

            if (identity != null && Uri != null)
            {
                if (identity.Credentials != null)
                {
                    // The user name is kept and only the password is blanked, so the next dialog
                    // can still prefill the name.
                    identity.Credentials.Password = string.Empty;
                }
                // The updated identity is written back under DnsSafeHost, whatever key it was
                // found under.
                IdentityCache.Remove(Uri.DnsSafeHost);
                IdentityCache.Insert(identity, Uri.DnsSafeHost);
            }
            Uri = null;
            IsLoggedIn = false;
            if (Credentials != null)
            {
                Credentials.Password = null;
            }
            OnLoginStatusChanged(false);
        }

        public virtual bool GetUserCredentials()
        {
            lock (_lockObject)
            {
                try
                {
                    bool? result = null;
                    var waitHandles = new List<WaitHandle>();
                    // The dialog thread sets this handle after ShowDialog returns, and the calling
                    // thread stays blocked in WaitAll until then.
                    var waitHandle = new ManualResetEvent(false);
                    waitHandles.Add(waitHandle);

                    // WPF windows need an STA thread; marking it as a background thread keeps it
                    // from holding the process open.
                    var thread = new Thread(() =>
                    {
                        var loginDlg = new LoginWindow(this);
                        new WindowInteropHelper(loginDlg);
                        // Lets the WPF window receive keyboard input correctly when it is hosted
                        // in a Windows Forms process.
                        ElementHost.EnableModelessKeyboardInterop(loginDlg);

                        loginDlg.Dispatcher.Invoke(() => result = loginDlg.ShowDialog());
                        waitHandle.Set();
                    });

                    thread.SetApartmentState(ApartmentState.STA);
                    thread.IsBackground = true;

                    thread.Start(); 
                    WaitHandle.WaitAll(waitHandles.ToArray());
                    // ShowDialog returns a nullable bool, and only a true result counts as
                    // success; null and false both give false.
                    return (result != null && result.Value);
                }
                catch (Exception ex)
                {
                    LogManager.GetCurrentClassLogger().Error(ex);
                    return false;
                }
            }
        }

        public string CredentialsToString()
        {
            // Requires Uri to be set. A ';' in the user name or password splits the value
            // differently when GetCredentials parses it back.
            return "host=" + Uri.Host + ";userName=" + Credentials?.UserName + ";password=" + Credentials?.Password;
        }

        public ICredentials GetCredentials(string credentials, out string host)
        {
            host = String.Empty;
            // Input needs a ';' after its first character, so "host=a;userName=b;password=c" is
            // parsed, while a single pair with no ';' returns null and leaves host empty.
            if (string.IsNullOrEmpty(credentials) || credentials.IndexOf(';') <= 0)
            {
                return null;
            }

            var userName = String.Empty;
            var password = String.Empty;

            foreach (var credential in credentials.Split(';'))
            {
                if (!string.IsNullOrEmpty(credential) && credential.IndexOf('=') > 0)
                {
                    // Only the first '=' separates the key from the value, so "password=a=b"
                    // yields "a=b"; keys are matched ignoring case, and when a key repeats, the
                    // later value wins.
                    var key = credential.Substring(0, credential.IndexOf('='));
                    var val = credential.Substring(credential.IndexOf('=') + 1);

                    if (string.Compare(key, "host", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        host = val;
                    }
                    if (string.Compare(key, "userName", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        userName = val;
                    }

                    if (string.Compare(key, "password", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        password = val;
                    }
                }
            }


            // Credentials are returned only when both the name and the password are present;
            // otherwise the result is null, though host may already have been set.
            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
            {
                return new UserCredentials
                {
                    UserName = userName,
                    Password = password
                };
            }

            return null;
        }

        /// <summary>
        /// The identity's key is the given address, but the file is stored under Uri.DnsSafeHost;
        /// Uri and Credentials must both be set. The password is saved only when persist is true,
        /// and an empty string is saved otherwise.
        /// </summary>
        public void SaveIdentity(bool persist, string address)
        {
            var identity = new Identity.Identity(address)
            {
                Credentials =
                    new UserCredentials
                    {
                        UserName = Credentials.UserName,
                        Password = persist ? Credentials.Password : string.Empty
                    }
            };
            IdentityCache.Remove(Uri.DnsSafeHost);
            IdentityCache.Insert(identity, Uri.DnsSafeHost);
        }

        public Uri GetUri(string serverAddress)
        {
            if (string.IsNullOrEmpty(serverAddress))
            {
                return null;
            }

            Uri uri;
            if (!Uri.TryCreate(serverAddress, UriKind.Absolute, out uri))
            {
                if (!serverAddress.StartsWith("http", StringComparison.InvariantCultureIgnoreCase))
                {
                    serverAddress = "https://" + serverAddress;
                    Uri fullUri;
                    if (Uri.TryCreate(serverAddress, UriKind.Absolute, out fullUri))
                    {
                        return fullUri;
                    }
                }
            }
            return GetValidUri(uri);
        }

        #region Utility methods

        private static Uri GetValidUri(Uri uri)
        {
            if (uri == null)
            {
                return null;
            }

            // A scheme beginning with "multitrans" is replaced by https while the rest of the URI
            // is kept; any other scheme is rebuilt unchanged from its parts.
            return uri.Scheme.StartsWith("multitrans", StringComparison.InvariantCultureIgnoreCase) ? new Uri("https://" + uri.GetUriWithoutScheme()) : new Uri(uri.Scheme + "://" + uri.GetUriWithoutScheme());
        }

        #endregion

        public void OnLoginStatusChanged(bool updatedValue)
        {
            // Passes the new logged-in state to subscribers; LogOff raises it with false.
            LoginStatusChanged?.Invoke(this, updatedValue);
        }

    }
}
