// Stand-in for the MultiTrans server: the directory session service (sign-in, sessions, language
// mapping). Only the operations the client calls are implemented.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using BridaVel.Services.Directory.Contracts;
using BridaVel.Utilities.CSharp.Common.SecurityServices;
using BridaVel.Utilities.CSharp.Common.Types;

namespace MultiTrans.Server
{
    /// <summary>
    /// Answers sign-in, session and language-mapping calls from one shared ServerData instance. In
    /// this stub, login compares the string the client sends, ordinally, with a hash made from the
    /// user's stored plain password, and it ignores clientType and clientAddress.
    /// popSessionMessages always returns an empty string, and getSelectedLanguageMapping ignores
    /// providerName. Every other operation of the contract throws NotSupportedException, so calls
    /// to those operations fail.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
        IncludeExceptionDetailInFaults = true)]
    public class DirectorySessionService : IDirectorySessionService
    {
        public const int UnknownUser = 1;
        public const int WrongPassword = (int)SecurityErrorCodes.SEC_LOGIN_FAILED;

        private readonly ServerData _data;

        public DirectorySessionService(ServerData data)
        {
            _data = data;
        }

        /// <summary>
        /// The length of the user's stored hash; an unknown user gets the length of the same kind of
        /// hash, so that its login fails only at the check.
        /// </summary>
        public int GetStoredHashedPasswordLength(string userId)
        {
            return (_data.StoredHash(userId) ?? new NewPasswordHasher().HashString(string.Empty)).Length;
        }

        public DirectorySession login(string userName, string password, int clientType, string clientAddress = null)
        {
            var storedHash = _data.StoredHash(userName);
            if (storedHash == null)
            {
                return new DirectorySession { ErrorCode = UnknownUser };
            }
            if (!string.Equals(storedHash, password, StringComparison.Ordinal))
            {
                return new DirectorySession { ErrorCode = WrongPassword };
            }
            return new DirectorySession { ErrorCode = (int)SecurityErrorCodes.SEC_NOERROR, Token = _data.OpenSession(userName) };
        }

        public void logoff(string token)
        {
            if (!_data.CloseSession(token))
            {
                throw new FaultException("Unknown or expired session token.");
            }
        }

        public bool isSessionExpired(string token)
        {
            return _data.SessionUser(token) == null;
        }

        /// <summary>
        /// The server keeps no messages for sessions, so there is never anything to pop.
        /// </summary>
        public string popSessionMessages(string token)
        {
            _data.CheckSession(token);
            return string.Empty;
        }

        /// <summary>
        /// 3-letter code to culture name, the same for every provider name.
        /// </summary>
        public Dictionary<string, string> getSelectedLanguageMapping(string providerName)
        {
            return _data.Languages.ToDictionary(l => l.Code, l => l.Culture);
        }

        public int changePassword(string userName, string oldPassword, string newPassword, int clientType, string clientAddress)
        {
            throw new NotSupportedException();
        }

        public string GetSerializedPasswordPolicy(string culture, PasswordPolicySerializationType serializationType)
        {
            throw new NotSupportedException();
        }

        public string GetSerializedPasswordPolicyValidation(string culture, string username, string password, PasswordPolicySerializationType serializationType)
        {
            throw new NotSupportedException();
        }

        public bool IsPasswordPolicyCompliant(string username, string password)
        {
            throw new NotSupportedException();
        }

        public string getTextBaseServers()
        {
            throw new NotSupportedException();
        }

        public string getTermBaseServers()
        {
            throw new NotSupportedException();
        }

        public string getTmMetadataDefinitions()
        {
            throw new NotSupportedException();
        }

        public string getSelectedLanguages()
        {
            throw new NotSupportedException();
        }

        public string getCustomLanguages()
        {
            throw new NotSupportedException();
        }

        public string getLXLanguages()
        {
            throw new NotSupportedException();
        }

        public List<Language> getSelectedLanguageList()
        {
            throw new NotSupportedException();
        }

        public List<Language> getAllLanguages()
        {
            throw new NotSupportedException();
        }

        public List<string> getLanguageExportCodes(List<string> isoCodes)
        {
            throw new NotSupportedException();
        }

        public bool isLanguageCountedInChars(string isoCode)
        {
            throw new NotSupportedException();
        }

        public string getExcludeListPath(string langIso)
        {
            throw new NotSupportedException();
        }
    }
}
