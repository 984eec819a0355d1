/*
 * Holds shared string constants: a URI scheme, a query-string key for terminology settings, a
 * label prefix, names of settings groups, and names for identity credentials. Because they are
 * const, their values are copied into each calling assembly at compile time. Changing one
 * therefore needs those assemblies rebuilt before they see the new value.
 */
namespace Garletor.MultiTrans.Integration.Core.Constants
{
    public static class General
    {
        public const string MultiTransSchema = "multitrans";
        public const string TerminologySettingsQueryStringKey = "mttermbase";
        public const string MultiTransWorkflow = "MultiTransWorkflow";
        public const string MultiTransLabelPrefix = "MultiTrans-";
        public const string MultitransProjectSettingsGroup = "MultitransProjectSettings";
        public const string MultiTransTranslationProviderSettingsGroup = "MultiTransTranslationProviderSettings";
        public const string MultiTransTerminologyProviderSettingsGroup = "MultiTransTerminologyProviderSettings";
        public const string MultiTransIdentityName = "MultiTransIdentityCredentials";
        public const string MultiTransTranslationProviderIdentityName = "MultiTransTranslationProviderIdentityCredentials";
        public const string MultiTransTerminologyProviderIdentityName = "MultiTransTerminologyProviderIdentityCredentials";
    }
}
