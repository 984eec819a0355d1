/*
 * Abstract per-user session handed out by the directory service; as a MarshalByRefObject it is
 * used through a remote reference. It answers privilege questions for corpora, term bases, field
 * definitions, expressions and terminology records, mostly as int codes narrowed by term base id,
 * access level, language or field. It also exposes the user's name, licenses and flags. Ping and
 * Heartbeat, HasTimedOut, Invalidate, Close, Lock and Unlock govern its lifetime.
 */
namespace BridaVel.Services.Directory.Contracts.Remoting
{
    public abstract class BaseUserSession : System.MarshalByRefObject
    {
        public abstract void Invalidate();
        public abstract bool HasTimedOut();

        public abstract string getUserProfileOptions();
        public abstract int GetCorpusPrivilege(string corpusID);
        public abstract int GetTermbasePrivilege(string termbID);
        public abstract int GetFieldDefinitionPrivilege(string termbID);
        /// <summary>
        /// Expression privileges narrow from term base and access level to a language, and the next
        /// call narrows further to a single field.
        /// </summary>
        public abstract int GetExpressionPrivilege(string termbID, int accessLevel, string lang);
        public abstract int GetExpressionFieldPrivilege(string termbID, int accessLevel, string lang, string field);
        /// <summary>
        /// Record privileges follow the same pattern without a language: term base plus access
        /// level, then a single field.
        /// </summary>
        public abstract int GetTerminologyRecordPrivilege(string termbID, int accessLevel);
        public abstract int GetTerminologyRecordFieldPrivilege(string termbID, int accessLevel, string field);
        /// <summary>
        /// Returns a string rather than an int and filters with updatableOnly and the current
        /// access level id.
        /// </summary>
        public abstract string GetTermRecPrivilegeByAccessLevel(string termbID, bool updatableOnly, int currentLevelId);
        public abstract int GetDefAccessLevel(string termbID);
        public abstract string GetSecurityFieldName(string termbID);
        public abstract bool CanCreateTermBases();
        /// <summary>
        /// Lets the session be told of a new term base id after creation; it pairs with
        /// CanCreateTermBases.
        /// </summary>
        public abstract void TermBaseCreated(string termbID);
        public abstract bool IsAdministrator();
        public abstract string PopMessage();
        public abstract void Ping();
        public abstract string GetUserName();
        public abstract string GetPrivilegeSummary(string skeleton);
        public abstract string GetPrivilegeSummaryAll(string skeleton);

        /// <summary>
        /// WebSession is the only settable property; the others are read-only.
        /// </summary>
        public abstract bool WebSession { get; set; }
        public abstract bool UseTermPrioritization { get; }
        public abstract bool AllowAdvanceSecurity { get; }
        public abstract int ClientType { get; }
        public abstract bool ReadWriteWebSession { get; }
        public abstract void Close();
        public abstract int getTeamServerPrivilege();
        public abstract bool getClientServerMode();
        public abstract string getLanguageInfo(string isoCode);

        /// <summary>
        /// returns true if the current user has the right to change the password
        /// </summary>
        public abstract bool canChangePassword();

        public abstract string getTextBaseSecurityEnvelope();

        public abstract string getLicenses();

        public abstract void Heartbeat();

        /// <summary>
        /// crud is an int selector passed along with the term base id and UI language.
        /// </summary>
        public abstract string getSecurityAccessLevels(string termBaseId, string uiLang, int crud);

        public abstract string getFlowRole();
        public abstract void Lock();
        public abstract void Unlock();
    }
}
