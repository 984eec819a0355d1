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
        TranslationMemory,
        MachineTranslation,
        Other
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
            Persist = persist;
        }

        public string Credential { get; }
        public bool Persist { get; }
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
        string Name { get; }
        ProviderStatusInfo StatusInfo { get; }
        bool SupportsTaggedInput { get; }
        bool SupportsSearchForTranslationUnits { get; }
        bool SupportsMultipleResults { get; }
        bool SupportsFilters { get; }
        bool SupportsPenalties { get; }
        bool SupportsStructureContext { get; }
        bool SupportsDocumentSearches { get; }
        bool SupportsUpdate { get; }
        bool SupportsPlaceables { get; }
        bool SupportsTranslation { get; }
        bool SupportsFuzzySearch { get; }
        bool SupportsConcordanceSearch { get; }
        bool SupportsSourceConcordanceSearch { get; }
        bool SupportsTargetConcordanceSearch { get; }
        bool SupportsScoring { get; }
        bool SupportsWordCounts { get; }
        TranslationMethod TranslationMethod { get; }
        bool IsReadOnly { get; }
        bool SupportsLanguageDirection(LanguagePair languageDirection);
        ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection);
        string SerializeState();
        void LoadState(string translationProviderState);
        void RefreshStatusInfo();
    }

    public interface ITranslationProviderLanguageDirection
    {
        ITranslationProvider TranslationProvider { get; }
        CultureInfo SourceLanguage { get; }
        CultureInfo TargetLanguage { get; }
        bool CanReverseLanguageDirection { get; }
        SearchResults SearchSegment(SearchSettings settings, Segment segment);
        SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments);
        SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask);
        SearchResults SearchText(SearchSettings settings, string segment);
        SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit);
        SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits);
        SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask);
        ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings);
        ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings);
        ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings);
        ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask);
        ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask);
        ImportResult UpdateTranslationUnit(TranslationUnit translationUnit);
        ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits);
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
        ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore);
        bool Edit(IWin32Window owner, ITranslationProvider translationProvider, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore);
        bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore);
        TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState);
        bool SupportsTranslationProviderUri(Uri translationProviderUri);
    }
}
