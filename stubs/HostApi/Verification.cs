// Stand-in for the Garletor Studio host API (the host is absent): global verifiers and their
// settings pages.
using Garletor.Core.PluginFramework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.Verification.Api
{
    public sealed class GlobalVerifierAttribute : ExtensionAttribute
    {
        public GlobalVerifierAttribute(string id, string name, string description) : base(id, name, description)
        {
        }
    }

    public sealed class GlobalVerifierSettingsPageAttribute : ExtensionAttribute
    {
        public string HelpTopic { get; set; }
    }

    public interface IGlobalVerifier
    {
        string Name { get; }
        string SettingsId { get; }
    }

    /// <summary>
    /// A verifier the host runs over bilingual content: shared objects, then the message
    /// reporter, then Initialize, the paragraph units and Complete.
    /// </summary>
    public interface IBilingualVerifier : IBilingualContentHandler
    {
        IBilingualContentMessageReporter MessageReporter { get; set; }
        bool Enabled { get; }
        void SetSharedObjects(ISharedObjects sharedObjects);
    }
}
