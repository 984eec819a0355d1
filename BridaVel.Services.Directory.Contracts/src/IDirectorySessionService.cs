/*
 * Defines a second service contract for client sessions. Here login returns a DirectorySession
 * rather than a string, and takes a client type and an optional address. The other calls cover
 * logoff, password changes and policy checks, session expiry and session messages, text base and
 * term base servers, metadata and language lists, exclude-list paths, per-provider language
 * mappings and a user's stored hashed password length. Several of them repeat an IDirectoryService
 * operation, sometimes with a different return type.
 */
using System.Collections.Generic;
using System.ServiceModel;
using BridaVel.Utilities.CSharp.Common.Types;

namespace BridaVel.Services.Directory.Contracts
{
    public enum MemoryType
    {
        TextBase = 0,
        TranslationMemory = 1
    }

    /// <summary>
    /// UNASSIGNED is 0, so it is the value of any LoginState field that has not been set.
    /// </summary>
    public enum LoginState
    {
        UNASSIGNED = 0,
        LOGGED_IN,
        LOGGED_OUT,
        DISCONNECTED,
        TIMED_OUT
    }

    [ServiceContract]
    public interface IDirectorySessionService
    {
        #region "Login/out"
        [OperationContract]
        DirectorySession login(string userName, string password, int clientType, string clientAddress = null);
        [OperationContract]
        void logoff(string token);
        #endregion

        #region "User and Password Management"
        [OperationContract]
        int changePassword(string userName, string oldPassword, string newPassword, int clientType, string clientAddress);
        #endregion

        #region "Password Policy"
        [OperationContract]
        string GetSerializedPasswordPolicy(string culture, PasswordPolicySerializationType serializationType);
        [OperationContract]
        string GetSerializedPasswordPolicyValidation(string culture, string username, string password, PasswordPolicySerializationType serializationType);
        /// <summary>
        /// Returns a plain yes or no, while GetSerializedPasswordPolicyValidation returns
        /// serialized detail for the same username and password.
        /// </summary>
        [OperationContract]
        bool IsPasswordPolicyCompliant(string username, string password);
        #endregion
        
        #region "Session Management"
        [OperationContract]
        bool isSessionExpired(string token);
        [OperationContract]
        string popSessionMessages(string token);
        #endregion
        
        #region "Resources Management"
        [OperationContract]
        string getTextBaseServers();
        [OperationContract]
        string getTermBaseServers();
        [OperationContract]
        string getTmMetadataDefinitions();
        #endregion
        
        #region "Language Management"
        [OperationContract]
        string getSelectedLanguages();
        [OperationContract]
        string getCustomLanguages();
        [OperationContract]
        string getLXLanguages();
        [OperationContract]
        List<Language> getSelectedLanguageList();
        [OperationContract]
        List<Language> getAllLanguages();
        [OperationContract]
        List<string> getLanguageExportCodes(List<string> isoCodes);
        [OperationContract]
        bool isLanguageCountedInChars(string isoCode);
        #endregion
    
        #region "Exclude list"
        [OperationContract]
        string getExcludeListPath(string langIso);
        #endregion

        #region "Provider management"
        [OperationContract]
        Dictionary<string, string> getSelectedLanguageMapping(string providerName);
        #endregion

        #region Internals
        [OperationContract]
        int GetStoredHashedPasswordLength(string userId);
        #endregion
    }
}
