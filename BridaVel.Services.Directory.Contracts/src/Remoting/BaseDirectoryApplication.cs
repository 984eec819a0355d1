/*
 * Abstract remoting contract for the client-facing side of the directory service: logins and
 * sessions, password rules, language and server lists, user properties and account lookups.
 * Because it derives from MarshalByRefObject, callers in another application domain or process
 * work through a proxy to the server's instance rather than with a copy. The login calls return a
 * string and report a status through an out int error. Calls such as getSession, pingSession and
 * logoff take a token string back. Administrative work goes through logConsole, which hands out a
 * BaseDirectoryManager.
 */
using System;
using BridaVel.Security.PasswordPolicy.Contracts;
using BridaVel.Utilities.CSharp.Common.Types;

namespace BridaVel.Services.Directory.Contracts.Remoting;

public abstract class BaseDirectoryApplication : MarshalByRefObject
{
    /// <summary>
    /// Starts as true on every new instance; anyone holding a reference can change it.
    /// </summary>
    public bool auditActions { get; set; } = true;

    // Server management
    public abstract string getVersion();

    // Session management
    public abstract string login(string userID, string password, out int error);
    /// <summary>
    /// Variant of login that also receives a numeric client type and the caller's address.
    /// </summary>
    public abstract string loginFrom(string userId, string password, int clientType, string clientAddress, out int error);
    /// <summary>
    /// Takes no password: the caller supplies a security key, an existing session token, the user
    /// name and a membership array instead.
    /// </summary>
    public abstract string loginTrustedUser(string securityKey, string sessionToken, string userName, string[] membership, int clientType, out int error);
    /// <summary>
    /// Takes an existing token together with credentials and a client type, and reports its status
    /// through error like the other login calls.
    /// </summary>
    public abstract string connectToSession(string token, string userId, string password, int clientType, out int error);
    /// <summary>
    /// Gives only a bool, unlike the login calls, which give an int error code.
    /// </summary>
    public abstract bool logoff(string token);
    public abstract string getSecurityFieldName();
    public abstract int getPwdMinLength(string userID);
    public abstract bool getEnforcePasswordComplexity();
    /// <summary>
    /// Returns an int status and needs the old password and client details; changePassword2 is the
    /// token-based form.
    /// </summary>
    public abstract int changePassword(string userID, string oldPwd, string newPwd, int clientType, string clientAddress);
    /// <summary>
    /// Returns the policy as a string in the format chosen by serializationType, for the given
    /// culture.
    /// </summary>
    public abstract string GetPasswordPolicy(string culture, PasswordPolicySerializationType serializationType);
    /// <summary>
    /// Uses the same serialization choice as GetPasswordPolicy, but returns the result of checking
    /// a particular username and password.
    /// </summary>
    public abstract string GetPasswordPolicyValidation(string culture, string username, string password, PasswordPolicySerializationType serializationType);

    /// <summary>
    /// Bool-only form of the same policy check, with no culture or serialization format.
    /// </summary>
    public abstract bool IsPasswordPolicyCompliant(string username, string password);

    /// <summary>
    /// These lockout values can only be read here; BaseDirectoryManager has the matching setters.
    /// </summary>
    public abstract int getShowCaptchaAfter();
    public abstract int getLockDurationTime();
    public abstract int getMaxLoginAttempts();
    /// <summary>
    /// Unlike the lockout values, page size and default search can be both read and written through
    /// this class.
    /// </summary>
    public abstract int getTermBasePageSize();
    public abstract void setTermBasePageSize(int value);

    public abstract int getDefaultSearch();
    public abstract void setDefaultSearch(int defaultSearch);

    // Session Management
    public abstract string getServerToken(int sec_code);
    /// <summary>
    /// Turns a token into a session object. Because BaseUserSession is also a MarshalByRefObject, a
    /// remote caller receives a reference to it, not a copy.
    /// </summary>
    public abstract BaseUserSession getSession(string token, out int error);
    /// <summary>
    /// Returns a session for a user name plus the numeric sec_code, the same kind of code
    /// getServerToken takes, with the status in errorCode.
    /// </summary>
    public abstract BaseUserSession getServerSession(string userName, int sec_code, out int errorCode);
    /// <summary>
    /// Exchanges admin credentials and a client address for a BaseDirectoryManager, with a status
    /// in error.
    /// </summary>
    public abstract BaseDirectoryManager logConsole(string adminID, string password, string clientAddress, out int error);

    public abstract string GetServerVersion2();
    public abstract string GetTracePath();
    public abstract int getTraceLevel();
    public abstract void SetTraceLevel(int level);

    /// <summary>
    /// The cached language list travels as a single string in both directions.
    /// </summary>
    public abstract string getCachedLanguages();
    public abstract void setCachedLanguages(string langs);

    // Language Management
    public abstract BridaVel.Languages.LanguageCollection getLanguageList(string searchText, string isoCode);
    /// <summary>
    /// Paged overload: pageIndex and pageSize pick one slice, while the other overload filters by
    /// search text and ISO code.
    /// </summary>
    public abstract BridaVel.Languages.LanguageCollection getLanguageList(int pageIndex, int pageSize);
    public abstract BridaVel.Languages.LanguageCollection getSelectedLanguages();
    public abstract BridaVel.Languages.LanguageCollection getCustomLanguages();
    public abstract BridaVel.Languages.LanguageCollection findLanguages(string uiCode, string criteria, bool selectedOnly);
    /// <summary>
    /// iso3List is a single string, so several ISO 639 codes travel together in one value;
    /// getLanguageIdsFromIso639Codes takes the same shape.
    /// </summary>
    public abstract BridaVel.Languages.LanguageCollection getLanguagesByIsoCodes(string iso3List);
    public abstract BridaVel.Languages.LanguageCollection FindBestSuitableLanguageByCode(string searchText);
    /// <summary>
    /// Returns an int status; deleteLanguage also returns an int.
    /// </summary>
    public abstract int saveLanguages(BridaVel.Languages.LanguageCollection languages);
    public abstract int deleteLanguage(string isoCode);
    public abstract bool getClientServerMode();

    public abstract string getTextbaseServers();
    public abstract string getTermbaseServers();

    /// <summary>
    /// Both property calls take the session token first, then the property name; the value is a
    /// plain string.
    /// </summary>
    public abstract string getUserProperty(string token, string name);
    public abstract bool saveUserProperty(string token, string name, string val);

    public abstract string getLanguageIdsFromIso639Codes(string iso3List);
    public abstract string getLXLanguages();
    public abstract void setLXLanguages(string languageList);
    /// <summary>
    /// Provider mappings are read per provider name and own code, listed per provider, and updated
    /// per language code.
    /// </summary>
    public abstract BridaVel.Languages.LanguageMapping GetProviderCode(string providerName, string ownCode);
    public abstract System.Collections.Generic.List<BridaVel.Languages.LanguageMapping> GetProviderCodeList(string providerName);
    public abstract int UpdateMapping(string languageCode, BridaVel.Languages.LanguageMapping languageProvider);
    public abstract bool isLXEnabled();
    public abstract string getLanguageInfo(string iso3Code);
    public abstract string getLanguageIso639CodeFromId(int code);
    public abstract string getLanguageListByCriteria(string criteria, string uiCode);
    public abstract string getCDataByTag(string tag);
    public abstract void setCDataByTag(string tag, string value);
    public abstract string getMetaData();
    public abstract void setMetaData(string value);
    public abstract int getServerIDSeed(string hostName); //Id to create unique keys in tables
    public abstract string getSearchAddonServer();
    public abstract void setSearchAddonServer(string name, string connType, string port, string webApp);

    /// <summary>
    /// The liveness checks take only the token; getMaxSessionHeartbeat takes no arguments and
    /// returns an int.
    /// </summary>
    public abstract bool pingSession(string token);
    public abstract bool sessionHeartbeat(string token);
    public abstract int getMaxSessionHeartbeat();
    public abstract bool isSessionExpired(string token);
    public abstract string getUserDetails(string token, string user);
    public abstract string getUsersMatching(string token, string text, string role);
    /// <summary>
    /// Takes a token and, like validateCredentials, a hashed flag that says in which form password
    /// is supplied.
    /// </summary>
    public abstract bool verifyLogin(string token, string user, string password, bool hashed);
    /// <summary>
    /// Validates user credentials.
    /// </summary>
    /// <param name="user">Username.</param>
    /// <param name="password">User credential password, plaintext or hashed.</param>
    /// <param name="hashed">Indicates whether <paramref name="password"/> is hashed or not.</param>
    /// <returns><see cref="LoginError.Success"/> if login is valid, <see cref="LoginError.RequiresHashedPassword"/> if an unhashed password was supplied for a hashed one, <see cref="LoginError.AccountDoesNotExist"/> if the account doesn't exist or password is incorrect.</returns>
    public abstract int validateCredentials(string user, string password, bool hashed);
    /// <summary>
    /// Takes a token as well as the user name, like the other account lookups here.
    /// </summary>
    public abstract bool containsUser(string token, string user);
    /// <summary>
    /// Creates an account from the token, the credentials, the names, a role string and a
    /// tempPassword flag, and returns a bool.
    /// </summary>
    public abstract bool createUserAccount(string token, string user, string password,
                                           string firstName, string lastName, string role, bool tempPassword);

    public abstract string getUserProfiles(string token, string user);
    public abstract string getProfileRole(string token, string profile);

    /// <summary>
    /// Token-based password change that takes only the new password, whereas changePassword also
    /// needs the old password and client details.
    /// </summary>
    public abstract int changePassword2(string token, string userName, string password);
    public abstract string getExcludeList(string langIso);
    public abstract string getFlowContactsLDAPPropertyName();

    /// <summary>
    /// Validates a password change.
    /// </summary>
    /// <param name="userName">Username.</param>
    /// <param name="oldPassword">Old password, it can be unencrypted or encrypted, depending on the server configuration.</param>
    /// <param name="newPassword">New password.</param>
    /// <returns><see cref="LoginError.Success"/> if validation was successful, otherwise the appropriate <see cref="LoginError"/> value.</returns>
    public abstract int ValidatePasswordChange(string userName, string oldPassword, string newPassword);

    /// <summary>
    /// Gets the encrypted password length from the database.
    /// </summary>
    /// <param name="userName">Username.</param>
    public abstract int GetStoredHashedPasswordLength(string userName);

    /// <summary>
    /// Gets the password expiration date.
    /// </summary>
    /// <param name="userName">Username.</param>
    /// <returns><see cref="DateTime"/> of expiration date if any, otherwise <see langword="null"/>.</returns>
    public abstract DateTime? GetPasswordExpirationDate(string userName);
}
