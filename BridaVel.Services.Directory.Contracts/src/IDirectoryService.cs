/*
 * Defines the main directory service contract: login and logoff, user lookup and creation,
 * password checks and changes, password-policy text, text base and term base trees, language
 * lists, metadata, placeable and exclude-list XML, lockout and captcha thresholds, and audit
 * events and traces. Many settings travel as raw XML or serialized strings, so their format is
 * agreed outside this contract. Several security operations report their outcome as a
 * SecurityErrorCodes value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using BridaVel.Services.Directory.Contracts.Audit;
using BridaVel.Utilities.CSharp.Common.Types;
using BridaVel.Utilities.CSharp.Common.WCF;

namespace BridaVel.Services.Directory.Contracts
{
    /// <summary>
    /// Values are implicit from SEC_NOERROR = 0 through SEC_LANG_DELETE_ERROR = 17. Then the
    /// numbering jumps to SEC_CANNOT_FIND_USER = 20, so 18 and 19 are unused, and the password
    /// codes run from 20 to 26. Inserting a member above the jump renumbers everything between it
    /// and 17.
    /// </summary>
    public enum SecurityErrorCodes
    {
        SEC_NOERROR,
        SEC_UNKNOWN_ERROR,
        SEC_LOGIN_FAILED,
        SEC_INVALID_SESSION,
        SEC_NOT_ITIALIZED,
        SEC_FILE_NOT_FOUND,
        SEC_FILE_NOT_VALID,
        SEC_CANNOT_READ_REG,
        SEC_USER_LOCKED,
        SEC_PSWRD_EXPIRED,
        SEC_USER_MUSTCHGPWD,
        SEC_USER_LOGGEDIN,
        SEC_INVALID_CLT_TYPE,
        SEC_INVALID_LICENCE,
        SEC_EXTERNAL_LIC_ONLY,
        SEC_LANG_SAVE_ERROR,
        SEC_LANG_EXISTS,
        SEC_LANG_DELETE_ERROR,
        SEC_CANNOT_FIND_USER = 20,
        SEC_CANNOT_CHANGE_PASSWORD,
        SEC_INVALID_OLD_PASSWORD,
        SEC_CANNOT_RUSE_PASSWORD,
        SEC_NOT_STRONG_PASSWORD,
        SEC_PASSWORD_TOO_SHORT,
        SEC_PASSWORD_NOT_COMPLIANT_PASSWORDPOLICY

    }

    #region IDirectoryService

    /// <summary>
    /// Operation names default to the method names exactly as written, including case (login next
    /// to ValidatePasswordChange). Renaming or re-casing a method changes the contract that
    /// existing clients call.
    /// </summary>
    [ServiceContract]
    [UICultureAwareBehavior]
    public interface IDirectoryService
    {
        #region "Security"
        [OperationContract] string login(string userName, string password);
        [OperationContract] void logoff(string token);
        [OperationContract] SecurityErrorCodes verifyLogin(string token, string userName, string password);
        #endregion "Security"

        #region "Users"
        /// <summary>
        /// Some operations take a token as their first argument and others take none, for example
        /// ValidatePasswordChange, changeUserPassword and the language, settings and audit-event
        /// calls.
        /// </summary>
        [OperationContract] bool containsUser(string token, string userName);
        [OperationContract] UserDetails getUserContactInfo(string token, string userName, List<string> ldapProperties);
        [OperationContract] List<UserDetails> getUsersMatching(string token, string text, bool ldap);
        [OperationContract] bool createUserAccount(string token, string user, string password, string firstName, string lastName, string role);
        [OperationContract] SecurityErrorCodes ValidatePasswordChange(string userName, string oldPassword, string newPassword);
        /// <summary>
        /// The parameter order here is user, new password, old password. ValidatePasswordChange
        /// above uses old, new. Both are strings, so swapping them compiles without complaint.
        /// </summary>
        [OperationContract] SecurityErrorCodes changeUserPassword(string user, string newPassword, string oldPassword, int clientType, string clientAddress);
        [OperationContract] SecurityErrorCodes changePassword(string token, string user, string password);

        [OperationContract] string GetSerializedPasswordPolicy(string culture, PasswordPolicySerializationType serializationType);
        [OperationContract] string GetSerializedPasswordPolicyValidation(string culture, string username, string password, PasswordPolicySerializationType serializationType);

        [OperationContract] int GetMinimumPasswordLength(string user);
        [OperationContract] int GetMaxLoginsPerUser();
        [OperationContract] string CreateTemporaryAccount(string token, string user, string password, string masterUser, DateTime expireDate);
        #endregion "Users"

        #region "Resources trees"
        [OperationContract] TextBaseFolder getTextBaseTree(string token);
        [OperationContract] List<bool> GetTextBasesOnlineStatus(List<string> textbases);
        [OperationContract] TermBaseFolder getTermBaseTree(string token);
        #endregion "Resources trees"

        #region "Languages"
        [OperationContract] List<Language> getLanguages();
        [OperationContract] string getSelectedLanguages();
        [OperationContract] string getCustomLanguages();
        [OperationContract] List<Language> GetLanguagesByIsoCodes(string iso3List);
        #endregion "Languages"

        #region "TM"
        [OperationContract] string getTmMetadataDefinitionsXml();
        [OperationContract] void saveTmMetadataDefinitionsXml(string metadataDefinitionsXml);
        #endregion "TM"

        #region "Exclude list mapping"
        [OperationContract] string getPlaceablesXml();
        [OperationContract] void savePlaceablesXml(string placeablesXml);
        [OperationContract] string getExcludeListMappingsXml();
        [OperationContract] string getExcludeListPath(string langISO);
        [OperationContract] void saveExcludeListMappingsXml(string excludeListMappingsXml);
        #endregion "Exclude list mapping"

        #region "Lexicon wizard"
        [OperationContract] string getLXLanguages();
        [OperationContract] void setLXLanguages(string langs);
        #endregion "Lexicon wizard"

        #region "Security Settings"
        [OperationContract] int getShowCaptchaAfter();
        [OperationContract] int getLockDurationTime();
        [OperationContract] int getMaxLoginAttempts();
        #endregion "Security Settings"

        #region "Audit"
        [OperationContract] void registerAuditEvent(AuditEvent auditEvent);
        /// <summary>
        /// Only the DataMember members of AuditTrace arrive. A Signature set through its
        /// constructor by the caller is lost on the way, and the IsRequired members must be present
        /// for deserialization to succeed.
        /// </summary>
        [OperationContract] bool SaveAuditTrace(string token, AuditTrace trace);
        #endregion "Audit"

        [OperationContract] int addLanguage(string languageXml);

        #region "Password Policy"
        /// <summary>
        /// Returns a nullable date, so callers must handle null as well as a real date.
        /// </summary>
        [OperationContract] DateTime? GetPasswordExpirationDate(string userName);
        #endregion "Password Policy"
    }
    #endregion
}
