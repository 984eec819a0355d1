/*
 * Abstract remoting contract for the administration side of the directory service, which
 * BaseDirectoryApplication.logConsole hands out. It covers profiles, users and password policy,
 * privileges and access levels for corpora and term bases, backup and restore, server-wide
 * settings as get/set pairs, text and term base server lists, languages and audit trace queries.
 * Being a MarshalByRefObject, it is used through a proxy, so each call reaches the server's
 * instance. Most mutating calls report their outcome as a bool or an int status.
 */
using System;
using System.Collections.Generic;

using BridaVel.Services.Directory.Contracts.Audit;
using BridaVel.Security.PasswordPolicy.Contracts;
using BridaVel.Security.PasswordPolicy.Contracts.Requests;
using BridaVel.Security.PasswordPolicy.Contracts.Rules;

namespace BridaVel.Services.Directory.Contracts.Remoting;

public abstract class BaseDirectoryManager : MarshalByRefObject
{
    // Server management
    public abstract string getVersion();

    // Profile management
    public abstract string getProfileIds();
    /// <summary>
    /// getProfileIds returns all profile ids as one string; getProfileDetails takes one of them.
    /// </summary>
    public abstract string getProfileDetails(string id);
    /// <summary>
    /// updateProfile takes the same fields except the name and addresses the profile by id instead.
    /// </summary>
    public abstract bool newProfile(string name, string desc,
       string role, bool admin, bool creaTBs, string licenses, string options);

    // User management
    public abstract bool newUser(string id, string fullName, string desc, string password,
       string profs, int options);
    /// <summary>
    /// Takes the same fields as newUser without the password; passwords go through changePassword
    /// or changeUserPassword.
    /// </summary>
    public abstract bool updateUser(string id, string fullName, string desc,
       string profiles, int options);

    // Password management
    public abstract int changePassword(string id, string password);
    /// <summary>
    /// The three-argument overload adds an isAdmin flag, so the caller states which kind of account
    /// the password is for.
    /// </summary>
    public abstract bool IsPasswordPolicyCompliant(string username, string password);
    public abstract bool IsPasswordPolicyCompliant(string username, bool isAdmin, string password);
    /// <summary>
    /// The policy is offered as an object, as a serialized string, and as validation results in
    /// both forms.
    /// </summary>
    public abstract IPasswordPolicyRequest GetPasswordPolicy(string culture);
    /// <summary>
    /// Returns the policy rules meant for client-side validation as a list.
    /// </summary>
    public abstract IList<IPasswordPolicyRule> GetPasswordPolicyClientValidationRules();
    public abstract IPasswordPolicyRuleRepository GetPasswordPolicyRepository();
    public abstract string GetSerializedPasswordPolicy(string culture);
    public abstract IPasswordPolicyValidationResponse GetPasswordPolicyValidation(string culture, string username, string password);
    public abstract string GetSerializedPasswordPolicyValidation(string culture, string username, string password);
    public abstract string GetSerializedPasswordPolicyValidation(string culture, string username, bool isAdmin, string password);
    /// <summary>
    /// Takes the whole updated policy as one request object and returns nothing.
    /// </summary>
    public abstract void SavePasswordPolicy(SavePasswordPolicyRequest updatedPasswordPolicy);
   
    public abstract bool removeUser(string id);
    /// <summary>
    /// Takes a duration in minutes; unlockUser takes only the id.
    /// </summary>
    public abstract bool lockUser(string id, int mins);

    // Profile management
    public abstract bool updateProfile(string id, string desc,
       string role, bool admin, bool createTBs, string licenses, string options);
    public abstract bool removeProfile(string id);

    // Privilege management
    public abstract int getCorpusAccess(string profID, string corpusID);
    /// <summary>
    /// rights is an int code of the same kind that getCorpusAccess returns for a profile and corpus
    /// pair.
    /// </summary>
    public abstract bool setCorpusAccess(string profID, string corpusID, int rights);
    public abstract string getTermBaseRules(string profID, string termbID, int kind);
    /// <summary>
    /// Rules are added from a data string but removed by an int ruleID.
    /// </summary>
    public abstract bool addRule(string profID, string data);
    public abstract bool removeRule(string profID, int ruleID);
    public abstract bool profileHasAccessToTermBase(string profID,
       string termbID);

    // Session Management
    public abstract string login(string userID, string password, out int error);
    public abstract bool logoff(string token);
    public abstract BaseUserSession login2(string userID, out int errorCode);
    public abstract BaseUserSession getSession(string token, out int error);

    // Privilege management
    public abstract string getTermBaseAccessLevels(string termbID);
    /// <summary>
    /// Access levels of a term base are addressed by termbID plus an int id, with a text
    /// description.
    /// </summary>
    public abstract bool addAccessLevel(string termbID, int id, string desc);
    public abstract bool deleteAccessLevel(string termbID, int id);
    public abstract bool updateAccessLevel(string termbId, int id, string desc);

    public abstract bool unlockUser(string id);

    public abstract string getUserIds();

    public abstract string getUserDetails(string id);

    /// <summary>
    /// Term base access and field definition access each come as a get/set pair per profile and
    /// term base, with rights as an int.
    /// </summary>
    public abstract int getTermBaseAccess(string profID, string termbID);
    public abstract bool setTermBaseAccess(string profID, string termbID,
        int rights);

    public abstract int getTermBaseFieldDefAccess(string profID, string termbID);
    public abstract bool setTermBaseFieldDefAccess(string profID, string termbID,
        int rights);

    /// <summary>
    /// The default access level is kept per term base, not per profile.
    /// </summary>
    public abstract bool setDefaultAcLevel(string termbID, int level);
    public abstract int getDefaultAcLevel(string termbID);

    // Console related methods
    public abstract bool logAdmin(string userID, string password, out int error);

    /// <summary>
    /// backup and restore take no location; backupAs and restoreFrom take an explicit file name or
    /// path. All four return an int status.
    /// </summary>
    public abstract int backup();
    public abstract int backupAs(string fileName);
    public abstract int restore();
    public abstract int restoreFrom(string filePath);
    public abstract string getSessionData();
    public abstract string getSecurityFieldName(string termbID);
    public abstract bool setSecurityFieldName(string termbID, string value);
    /// <summary>
    /// Uses a numeric sec_code, like BaseDirectoryApplication.getServerToken.
    /// </summary>
    public abstract string getConsoleToken(int sec_code);
    /// <summary>
    /// Minimum password lengths are set separately for administrators and users, next to the expiry
    /// in days.
    /// </summary>
    public abstract int getAdminPwdMinLen();
    public abstract void setAdminPwdMinLen(int value);
    public abstract int getUserPwdMinLen();
    public abstract void setUserPwdMinLen(int value);
    public abstract int getPwdExpDays();
    public abstract void setPwdExpDays(int value);
    public abstract int changeUserPassword(string id, string oldPass, string newPass);
    public abstract int getPwdMinLength(string id);
    /// <summary>
    /// Desktop and web sessions have separate timeout settings.
    /// </summary>
    public abstract int getSessionTimeOut();
    public abstract void setSessionTimeOut(int value);
    /// <summary>
    /// Takes the token of the session to disconnect and returns a bool.
    /// </summary>
    public abstract bool disconnectSession(string token);
    /// <summary>
    /// Sends a subject and message text to a destination string and returns a bool.
    /// </summary>
    public abstract bool postMessage(string dest, string subj, string msg);
    public abstract int getWebSessionTimeOut();
    public abstract void setWebSessionTimeOut(int value);
    public abstract int getTermBasePageSize();
    public abstract void setTermBasePageSize(int value);

    public abstract int getDefaultSearch();
    public abstract void setDefaultSearch(int defaultSearch);

    public abstract string getCachedLanguages();
    public abstract void setCachedLanguages(string lngs);
    /// <summary>
    /// Switch for writing login event logs, read and set as a bool.
    /// </summary>
    public abstract bool getCreateLoginEventLogs();
    public abstract void setCreateLoginEventLogs(bool value);
    public abstract int getTeamServerAccess(string profId);
    public abstract bool setTeamServerAccess(string profId, int rights);

    /// <summary>
    /// Server entries are added with a name, port, web application and secure flag, but removed by
    /// name alone, so the name is what identifies an entry.
    /// </summary>
    public abstract bool addTextbaseServer(string name, string port, string webApp, bool secure);
    public abstract bool addTermbaseServer(string name, string port, string webApp, bool secure);

    public abstract bool removeTextbaseServer(string name);
    public abstract bool removeTermbaseServer(string name);

    /// <summary>
    /// Each server list comes back as one string.
    /// </summary>
    public abstract string getTextbaseServers();
    public abstract string getTermbaseServers();

    public abstract string getUserProperty(string token, string name);
    public abstract bool saveUserProperty(string token, string name, string val);

    public abstract string getLanguageIdsFromIso639Codes(string iso3List);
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
    /// Console users are added and removed by name; getConsoleUsers returns them as one string.
    /// </summary>
    public abstract void addConsoleUser(string name);
    public abstract void delConsoleUser(string name);

    public abstract bool getClientServerMode();
    public abstract void setClientServerMode(bool value);

    /// <summary>
    /// Lockout settings: the application side can only read these three values.
    /// </summary>
    public abstract int getMaxLoginAttempts();
    public abstract void setMaxLoginAttempts(int value);

    public abstract int getShowCaptchaAfter();
    public abstract void setShowCaptchaAfter(int value);

    public abstract int getLockDurationTime();
    public abstract void setLockDurationTime(int value);

    public abstract string getConsoleUsers();
    public abstract int getTextBaseOperationMode();
    public abstract void setTextBaseOperationMode(int value);

    //language Administration
    public abstract int addLanguage(string langXml);
    public abstract int deleteLanguage(string iso3Code);
    public abstract bool allowAdvancedSecurity();
    public abstract bool getTextBaseWebShowResultsWithNoAlignmentsInManualSearches();
    public abstract void setTextBaseWebShowResultsWithNoAlignmentsInManualSearches(bool value);

    /// <summary>
    /// The default source and target languages for text base web searches are stored as
    /// three-letter codes.
    /// </summary>
    public abstract string getTextBaseWebDefaultSourceLanguage();
    public abstract void setTextBaseWebDefaultSourceLanguage(string iso3Code);

    public abstract string getTextBaseWebDefaultTargetLanguage();
    public abstract void setTextBaseWebDefaultTargetLanguage(string iso3Code);

    public abstract string getFlowContactsLDAPPropertyName();
    public abstract void setFlowContactsLDAPPropertyName(string value);

    public abstract bool getEnforcePasswordComplexity();
    public abstract void setEnforcePasswordComplexity(bool value);

    /// <summary>
    /// These password and login limits are plain ints, next to the flag for concurrent admin
    /// logins.
    /// </summary>
    public abstract int getPasswordsToRecall();
    public abstract void setPasswordsToRecall(int value);

    public abstract int getLoginsPerUser();
    public abstract void setLoginsPerUser(int value);

    public abstract bool getAllowCuncurrentAdminLogins();
    public abstract void setAllowCuncurrentAdminLogins(bool value);


    /// <summary>
    /// Gets the audit trace count matching the given filters.
    /// </summary>
    /// <param name="filter">Search filters.</param>
    /// <returns>Count.</returns>
    public abstract int GetAuditTraceCount(AuditSearchFilters filter);

    /// <summary>
    /// Gets the audit traces.
    /// </summary>
    /// <param name="filter">Search filters.</param>
    /// <param name="pageIndex">Zero-based page index for pagination purposes.</param>
    /// <param name="pageSize">Page size for pagination purposes.</param>
    /// <returns>Array of <see cref="AuditTrace"/> objects.</returns>
    public abstract AuditTrace[] GetAuditTraces(AuditSearchFilters filter, int pageIndex, int pageSize);

    /// <summary>
    /// Gets the date of the most recent audit trace.
    /// </summary>
    /// <param name="filter">Search filters.</param>
    /// <returns><see cref="DateTime"/> object if there is any matching record, otherwise <see langword="null"/>.</returns>
    public abstract DateTime? GetTopAuditTraceDate(AuditSearchFilters filter);
}
