/*
 * Defines a server connection with a login lifecycle: an explicit login that can persist, log-off,
 * and an ensure-logged-in check that can take a URI and credentials and may show a dialog. It also
 * converts credentials to and from a string that yields the host, exposes an identity cache, and
 * raises an event with the new login state.
 */
using System;
using Garletor.MultiTrans.Integration.Core.Constants;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IConnection
    {
        bool IsLoggedIn { get; }
        Uri Uri { get; }
        ConnectionType ConnectionType { get; }
        ICredentials Credentials { get; }
        IEncryptedDisk<Identity.Identity> IdentityCache { get; }
        bool Login(string serverAddress, string userName, string password, bool persist);
        void LogOff();
        bool EnsureLoggedIn(Uri uri = null, ICredentials credentials = null, bool showLoginDialog = true);
        bool GetUserCredentials();
        string CredentialsToString();
        ICredentials GetCredentials(string credentials, out string host);

        event EventHandler<bool> LoginStatusChanged;
    }
}
