// Stand-in for the Garletor Studio host API (the host is absent): the translation provider
// interfaces and attributes the plug-in implements, and a credential store keyed by URI.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public enum TranslationMethod
    {
        MachineTranslation
    }

    public sealed class TranslationProviderFactoryAttribute : ExtensionAttribute
    {
    }

    public sealed class TranslationProviderWinFormsUiAttribute : ExtensionAttribute
    {
    }

    public class ProviderStatusInfo
    {
        public ProviderStatusInfo(bool available, string statusMessage)
        {
            Available = available;
            StatusMessage = statusMessage;
        }

        public bool Available { get; }
        public string StatusMessage { get; }
    }

    public class TranslationProviderInfo
    {
        public string Name { get; set; }
        public TranslationMethod TranslationMethod { get; set; }
    }

    public class TranslationProviderDisplayInfo
    {
        public string Name { get; set; }
        public string TooltipText { get; set; }
        public Image SearchResultImage { get; set; }
        public Icon TranslationProviderIcon { get; set; }
    }

    public class TranslationProviderAuthenticationException : Exception
    {
        public TranslationProviderAuthenticationException(string message) : base(message)
        {
        }
    }

    public class TranslationProviderCredential
    {
        public TranslationProviderCredential(string credential, bool persist)
        {
            Credential = credential;
        }

        public string Credential { get; }
    }

    public interface ITranslationProviderCredentialStore
    {
        TranslationProviderCredential GetCredential(Uri uri);
        void AddCredential(Uri uri, TranslationProviderCredential credential);
        void RemoveCredential(Uri uri);
    }

    public class TranslationProviderCredentialStore : ITranslationProviderCredentialStore
    {
        private readonly Dictionary<Uri, TranslationProviderCredential> _credentials = new Dictionary<Uri, TranslationProviderCredential>();

        public TranslationProviderCredential GetCredential(Uri uri) =>
            _credentials.TryGetValue(uri, out var credential) ? credential : null;

        public void AddCredential(Uri uri, TranslationProviderCredential credential) => _credentials[uri] = credential;

        public void RemoveCredential(Uri uri) => _credentials.Remove(uri);
    }

    public interface ITranslationProvider
    {
        Uri Uri { get; }
    }

    public interface ITranslationProviderLanguageDirection
    {
        CultureInfo SourceLanguage { get; }
        CultureInfo TargetLanguage { get; }
        SearchResults SearchSegment(SearchSettings settings, Segment segment);
        SearchResults SearchText(SearchSettings settings, string segment);
    }

    public interface ITranslationProviderFactory
    {
        ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore);
        bool SupportsTranslationProviderUri(Uri translationProviderUri);
        TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState);
    }

    public interface ITranslationProviderWinFormsUI
    {
        string TypeName { get; }
        string TypeDescription { get; }
        bool SupportsEditing { get; }
        bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore);
        TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState);
        bool SupportsTranslationProviderUri(Uri translationProviderUri);
    }
}
