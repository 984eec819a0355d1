/*
 * Holds the string keys that name the MultiTrans verifier, its settings group and that group's
 * identifier.
 */
namespace Garletor.MultiTrans.TerminologyProvider.Verifier
{
    public class Constants
    {
        public const string MultiTransVerifierId = "MultiTransVerifierId";
        public const string MultiTransVerifierSettings = "MultiTransVerifierSettings";
        public const string MultiTransVerifierSettingsId = "MultiTransVerifierSettingsId";
    }
}
