/*
 * Fixed strings for building audit records: module names, the name recorded for system activity, a
 * fallback for unknown values, snake_case keys for password-policy, user and profile settings, and
 * active/inactive status words. Nothing ties a key to the setting it names, so nothing checks that
 * a key matches a real option. Module names have to fit in 32 characters, because
 * AuditTrace.Module passes whatever it is given through SafeTruncate(32). The longest name here,
 * "Profile Management", has 18 characters.
 */
namespace BridaVel.Services.Directory.Contracts.Audit
{
    /// <summary>
    /// Every member is a const, so its value is copied into each assembly that uses it at compile
    /// time. If you change a value, rebuild those assemblies too, or they keep the old text.
    /// </summary>
    public class AuditConstants
    {
        // modules
        public const string MODULES_USER_MANAGEMENT = "User Management";
        public const string MODULES_PWD_POLICY = "Password Policy";
        public const string MODULES_LOGIN_MANAGEMENT = "Login Management";
        public const string MODULES_PROFILE_MANAGEMENT = "Profile Management";

        // users
        public const string SYSTEM_USER = "System";

        // unknown
        public const string UNKNOWN = "Unknown";

        // password policy options
        public const string PWD_POLICY_OPTIONS_ENGLISH_DICTIONARY = "options_english_dictionary";
        /// <summary>
        /// Password-policy keys share the options_ prefix. The last one reads "passwords" in its
        /// value but "PASSWORD" in its name, so search by value when tracing where a key ends up.
        /// </summary>
        public const string PWD_POLICY_OPTIONS_FRENCH_DICTIONARY = "options_french_dictionary";
        public const string PWD_POLICY_OPTIONS_ADMIN_LENGTH = "options_minimum_admin_password_length";
        public const string PWD_POLICY_OPTIONS_USER_LENGTH = "options_minimum_user_password_length";
        public const string PWD_POLICY_OPTIONS_MINIMUM_UPPERCASE = "options_minimum_uppercase";
        public const string PWD_POLICY_OPTIONS_MINIMUM_LOWERCASE = "options_minimum_lowercase";
        public const string PWD_POLICY_OPTIONS_MINIMUM_DIGITS = "options_minimum_digits";
        public const string PWD_POLICY_OPTIONS_MINIMUM_NON_ALPHANUMERIC = "options_minimum_non_alphanumeric";
        public const string PWD_POLICY_OPTIONS_LAST_PASSWORD_TO_RECALL = "options_last_passwords_to_recall";

        // user options
        public const string USEROPTIONS_FULLNAME = "full_name";
        public const string USEROPTIONS_DESCRIPTION = "description";
        public const string USEROPTIONS_PASSWORD_EXPIRES = "options_password_expires";
        public const string USEROPTIONS_USER_MUST_CHANGE_PASSWORD_NEXT_LOGON = "options_user_must_change_password_next_logon";
        public const string USEROPTIONS_USER_CANNOT_CHANGE_PASSWORD = "options_user_cannot_change_password";
        public const string USEROPTIONS_PASSWORD_REQUIRED = "options_password_required";
        public const string USEROPTIONS_USE_EXTERNAL_LICENSE = "options_use_external_license";
        public const string USEROPTIONS_PROFILES = "profiles";

        // profile options
        public const string PROFILEOPTIONS_NAME = "name";
        /// <summary>
        /// Has the same value as USEROPTIONS_DESCRIPTION, and PROFILEOPTIONS_NAME is close to
        /// USEROPTIONS_FULLNAME. A "description" key by itself does not show whether a user or a
        /// profile changed.
        /// </summary>
        public const string PROFILEOPTIONS_DESCRIPTION = "description";
        public const string PROFILEOPTIONS_ADMINISTRATOR = "options_administrator";
        public const string PROFILEOPTIONS_TERMBASE_CREATION = "options_termbase_creation";
        public const string PROFILEOPTIONS_SHARED_PROFILE = "options_shared_profile";
        public const string PROFILEOPTIONS_CAN_LOCK_SEGMENTS_WEB_EDITOR = "options_can_lock_segments_web_editor";
        public const string PROFILEOPTIONS_CAN_SEE_SEGMENT_HISTORY_WEB_EDITOR = "options_can_see_segment_history_web_editor";
        public const string PROFILEOPTIONS_LICENSING_TERMBASE = "licensing_termbase_access";
        public const string PROFILEOPTIONS_LICENSING_WEB_EDITOR_ACCESS = "licensing_web_editor_access";
        public const string PROFILEOPTIONS_LICENSING_TEXTBASE_WEB_VIEWER = "licensing_textbase_web_viewer";
        /// <summary>
        /// From this line down, the licensing values have no licensing_ prefix, unlike the three
        /// keys above. Code that matches on the exact string has to use these values as written.
        /// </summary>
        public const string PROFILEOPTIONS_LICENSING_TERMBASE_WEB_VIEWER = "termbase_web_viewer";
        public const string PROFILEOPTIONS_LICENSING_TERMBASE_WEB_COLLABORATOR = "termbase_web_collaborator";
        public const string PROFILEOPTIONS_LICENSING_TERMBASE_WEB_ADMINISTRATOR = "termbase_web_administrator";
        public const string PROFILEOPTIONS_LICENSING_WEB_EDITOR_ACCESS_INTERNAL_TRANSLATOR = "internal_translator";
        public const string PROFILEOPTIONS_LICENSING_WEB_EDITOR_ACCESS_EXTERNAL_TRANSLATOR = "external_translator";
        public const string PROFILEOPTIONS_LICENSING_NO_ACCESS = "no_access";
        public const string PROFILEOPTIONS_FLOW_ROLE = "flow_role";


        // option status
        public const string OPTIONSTATUS_ACTIVE = "active";
        public const string OPTIONSTATUS_INACTIVE = "inactive";
    }
}
