// Stand-in for the Garletor Studio host API (the host is absent): the terminology provider types
// that the plug-ins implement and call. Data holders, but for the registry attributes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public interface ILanguage
    {
        string Name { get; }
        CultureInfo Locale { get; }
    }

    public interface IDefinitionLanguage : ILanguage
    {
    }

    public class DefinitionLanguage : IDefinitionLanguage
    {
        public string Name { get; set; }
        public CultureInfo Locale { get; set; }
        public bool IsBidirectional { get; set; }
        public bool TargetOnly { get; set; }
    }

    public interface IDescriptiveField
    {
        string Label { get; }
    }

    public class DescriptiveField : IDescriptiveField
    {
        public string Label { get; set; }
        public bool Mandatory { get; set; }
    }

    public interface IDefinition
    {
        IList<IDescriptiveField> DescriptiveFields { get; }
    }

    public class Definition : IDefinition
    {
        public Definition(IEnumerable<IDescriptiveField> descriptiveFields, IEnumerable<IDefinitionLanguage> languages)
        {
            DescriptiveFields = new List<IDescriptiveField>(descriptiveFields);
        }

        public IList<IDescriptiveField> DescriptiveFields { get; }
    }

    public interface IEntryField
    {
    }

    public interface IEntryTransaction
    {
    }

    public interface IEntryTerm
    {
        string Value { get; }
    }

    public class EntryTerm : IEntryTerm
    {
        public string Value { get; set; }
    }

    public interface IEntry
    {
        int Id { get; }
        IList<IEntryLanguage> Languages { get; }
    }

    public interface IEntryLanguage : ILanguage
    {
        bool IsSource { get; }
        IList<IEntryTerm> Terms { get; }
    }

    public class EntryLanguage : IEntryLanguage
    {
        public string Name { get; set; }
        public CultureInfo Locale { get; set; }
        public bool IsSource { get; set; }
        public IList<IEntryTerm> Terms { get; set; } = new List<IEntryTerm>();
    }

    public interface IMarkupPosition
    {
        int Start { get; }
        int Length { get; }
    }

    public class MarkupPosition : IMarkupPosition
    {
        public int Start { get; set; }
        public int Length { get; set; }
    }

    public interface ISearchResult
    {
        int Id { get; }
        string Text { get; }
    }

    public interface ISearchMarkupResult : ISearchResult
    {
    }

    public enum SearchMode
    {
        Normal
    }
}

namespace Garletor.Terminology.TerminologyProvider.Core
{
    using Garletor.Core.PluginFramework;

    public sealed class TerminologyProviderFactoryAttribute : ExtensionAttribute
    {
    }

    public sealed class TerminologyProviderWinFormsUIAttribute : ExtensionAttribute
    {
    }

    public sealed class TerminologyProviderViewerWinFormsUIAttribute : ExtensionAttribute
    {
    }

    public interface ITerminologyProvider
    {
    }

    public abstract class AbstractTerminologyProvider : ITerminologyProvider
    {
        public abstract Uri Uri { get; }
        public abstract string Name { get; }
        public abstract string Description { get; }
        public abstract IDefinition Definition { get; }
        public abstract IEntry GetEntry(int id);
        public abstract IEntry GetEntry(int id, IEnumerable<ILanguage> languages);
        public abstract IList<ILanguage> GetLanguages();
        public abstract IList<ISearchResult> Search(string text, ILanguage source, ILanguage target, int maxResultsCount, SearchMode mode, bool targetRequired);
    }

    public interface ITerminologyMarkupProvider
    {
    }

    public class TerminologyProviderCredential
    {
        public TerminologyProviderCredential(string credentialString, bool persist)
        {
            CredentialString = credentialString;
        }

        public string CredentialString { get; }
    }

    public interface ITerminologyProviderCredentialStore
    {
        TerminologyProviderCredential GetCredential(Uri uri);
        void AddOrUpdateCredential(Uri uri, TerminologyProviderCredential credential);
    }

    public class TerminologyProviderCredentialStore : ITerminologyProviderCredentialStore
    {
        private readonly Dictionary<Uri, TerminologyProviderCredential> _credentials = new Dictionary<Uri, TerminologyProviderCredential>();

        public TerminologyProviderCredential GetCredential(Uri uri) =>
            _credentials.TryGetValue(uri, out var credential) ? credential : null;

        public void AddOrUpdateCredential(Uri uri, TerminologyProviderCredential credential) => _credentials[uri] = credential;
    }

    public interface ITerminologyProviderFactory
    {
        bool SupportsTerminologyProviderUri(Uri terminologyProviderUri);
        ITerminologyProvider CreateTerminologyProvider(Uri terminologyProviderUri, ITerminologyProviderCredentialStore credentialStore);
    }

    public class TerminologyProviderDisplayInfo
    {
        public string Name { get; set; }
        public string TooltipText { get; set; }
        public Icon SearchResultIcon { get; set; }
        public Icon TerminologyProviderIcon { get; set; }
    }

    public interface ITerminologyProviderWinFormsUI
    {
        string TypeDescription { get; }
        bool SupportsEditing { get; }
        TerminologyProviderDisplayInfo GetDisplayInfo(Uri terminologyProviderUri);
    }

    public class EntryEventArgs : EventArgs
    {
        public EntryEventArgs(IEntry entry)
        {
        }
    }

    public interface ITerminologyProviderViewerWinFormsUI
    {
    }
}
