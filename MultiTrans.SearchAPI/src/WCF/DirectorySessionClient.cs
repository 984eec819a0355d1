/*
 * Proxy for the directory session service at DirectorySession/Service.svc. Each method makes one
 * channel call through the WcfCall helper of the ServiceProxy base. ClientSession uses it for the
 * password-length lookup, login, language mappings, ping and logoff, opening a new proxy for each
 * of these.
 */
namespace MultiTrans.SearchAPI.WCF {
    using System.Collections.Generic;
    using BridaVel.Services.Directory.Contracts;
    using BridaVel.Utilities.CSharp;
    using BridaVel.Utilities.CSharp.Common.WCF;

    class DirectorySessionClient : ServiceProxy<IDirectorySessionService> {
        /// <summary>
        /// Client kind sent with every login request.
        /// </summary>
        private const int MultiTransClient = 1;

        public DirectorySessionClient(ConnectionType connType, string serverAddress, string servicePath) : base(connType, serverAddress, servicePath) {
        }

        protected override string getServiceAddress() {
            return "DirectorySession/Service.svc";
        }

        public DirectorySession Login(string userName, string password) {
            // The password argument is expected to be already hashed by the caller, and the last
            // login argument is always null.
            return WcfCall(channel => channel.login(userName, password, MultiTransClient, null), 2);
        }

        public Dictionary<string, string> GetLanguageMappings(string providerName) {
            return WcfCall(channel => channel.getSelectedLanguageMapping(providerName), 2);
        }

        public bool Ping(string token) {
            // An expired session returns false without popping messages. Otherwise messages are
            // popped and the ping counts as alive.
            if (WcfCall(channel => channel.isSessionExpired(token), 2)) {
                return false;
            }
            WcfCall(channel => channel.popSessionMessages(token), 2);
            return true;
        }

        internal void Logoff(string token) {
            WcfCall(channel => channel.logoff(token), 2);
        }

        internal int GetStoredHashedPasswordLength(string userName) {
            return WcfCall(channel => channel.GetStoredHashedPasswordLength(userName), 2);
        }
    }
}
