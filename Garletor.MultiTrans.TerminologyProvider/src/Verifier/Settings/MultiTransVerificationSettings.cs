/*
 * Stores the options of the MultiTrans verifier as a settings group: two flags for non-usage and
 * forbidden-term checks, each with an int severity, three match-exclusion flags with an int fuzzy
 * value, and a locked-content flag. Each property reads or writes the setting stored under its
 * constant key. GetDefaultValue supplies the value when nothing is stored. MultiTransVerifier
 * fetches this group from the shared settings bundle and passes it to SegmentVerifier.
 */
using Garletor.Core.Settings;

namespace Garletor.MultiTrans.TerminologyProvider.Verifier.Settings
{
    public class MultiTransVerificationSettings: SettingsGroup
    {
        /// <summary>
        /// These strings are the keys under which values are stored. Changing one makes saved
        /// values unreachable, and its default applies instead.
        /// </summary>
        private const string CheckNonUsage_Setting = "CheckNonUsage";
        private const string CheckNonUsageSeverity_Setting = "CheckNonUsageSeverity";
        private const string CheckForbidden_Setting = "CheckForbidden";
        private const string CheckForbiddenSeverity_Setting = "CheckForbiddenSeverity";
        private const string ExcludePerfectMatch_Setting = "ExcludePerfectMatch";
        private const string ExcludeExactMatch_Setting = "ExcludeExactMatch";
        private const string ExcludeFuzzyMatch_Setting = "ExcludeFuzzyMatch";
        private const string ExcludeFuzzyMatchValue_Setting = "ExcludeFuzzyMatchValue";
        private const string IgnoreLockedContent_Setting = "IgnoreLockedContent";

        #region Settings Members

        public Setting<bool> CheckNonUsage
        {
            get => GetSetting<bool>(CheckNonUsage_Setting);
            // The setter writes through the existing Setting object's Value instead of replacing
            // the object, so anything that already holds that Setting sees the change.
            set => GetSetting<bool>(CheckNonUsage_Setting).Value = value;
        }

        public Setting<int> CheckNonUsageSeverity
        {
            get => GetSetting<int>(CheckNonUsageSeverity_Setting);
            set => GetSetting<int>(CheckNonUsageSeverity_Setting).Value = value;
        }

        public Setting<bool> CheckForbidden
        {
            get => GetSetting<bool>(CheckForbidden_Setting);
            set => GetSetting<bool>(CheckForbidden_Setting).Value = value;
        }

        public Setting<int> CheckForbiddenSeverity
        {
            get => GetSetting<int>(CheckForbiddenSeverity_Setting);
            set => GetSetting<int>(CheckForbiddenSeverity_Setting).Value = value;
        }

        public Setting<bool> ExcludePerfectMatch
        {
            get => GetSetting<bool>(ExcludePerfectMatch_Setting);
            set => GetSetting<bool>(ExcludePerfectMatch_Setting).Value = value;
        }

        public Setting<bool> ExcludeExactMatch
        {
            get => GetSetting<bool>(ExcludeExactMatch_Setting);
            set => GetSetting<bool>(ExcludeExactMatch_Setting).Value = value;
        }

        public Setting<bool> ExcludeFuzzyMatch
        {
            get => GetSetting<bool>(ExcludeFuzzyMatch_Setting);
            set => GetSetting<bool>(ExcludeFuzzyMatch_Setting).Value = value;
        }

        /// <summary>
        /// Stored as a plain int with no range check here, so any value written is kept as it is.
        /// </summary>
        public Setting<int> ExcludeFuzzyMatchValue
        {
            get => GetSetting<int>(ExcludeFuzzyMatchValue_Setting);
            set => GetSetting<int>(ExcludeFuzzyMatchValue_Setting).Value = value;
        }

        public Setting<bool> IgnoreLockedContent
        {
            get => GetSetting<bool>(IgnoreLockedContent_Setting);
            set => GetSetting<bool>(IgnoreLockedContent_Setting).Value = value;
        }

        /// <summary>
        /// Defaults: both checks are on, with severities 1 and 0; all three exclusions are off; the
        /// fuzzy value is 99; locked content is ignored. Each case must use the same constant as
        /// its property, or that property falls through to the base default.
        /// </summary>
        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case CheckNonUsage_Setting:
                    return true;
                case CheckNonUsageSeverity_Setting:
                    return 1;
                case CheckForbidden_Setting:
                    return true;
                case CheckForbiddenSeverity_Setting:
                    return 0;
                case ExcludeExactMatch_Setting:
                    return false;
                case ExcludePerfectMatch_Setting:
                    return false;
                case ExcludeFuzzyMatch_Setting:
                    return false;
                case ExcludeFuzzyMatchValue_Setting:
                    return 99;
                case IgnoreLockedContent_Setting:
                    return true;
                default:
                    // Any id not listed above, including a misspelled key, gets the base class
                    // default.
                    return base.GetDefaultValue(settingId);
            }
        }

        #endregion
    }
}
