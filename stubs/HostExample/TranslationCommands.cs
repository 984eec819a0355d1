// Stand-in for the Garletor Studio host (the host is absent): the host example's commands for the
// translation plug-in. The credential store holds "host=..;userName=..;password=.." for
// multitrans://<server>, as the host's store would, so the provider signs in without a dialog (a
// wrong password falls back to the WPF login dialog, which does not run under Mono). --tms: the TMs
// chosen for the project through the provider's SaveSettings, as the options view saves them
// (server ids, comma separated, or "all", the default unless --state gives the provider state).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.MultiTrans.TranslationProvider;
using MultiTrans.SearchAPI.SearchResources;

namespace HostExample
{
    public static class TranslationCommands
    {
        public static void Register(Dictionary<string, Func<HostOptions, int>> commands)
        {
            commands["tm-info"] = Info;
            commands["tm-lookup"] = options => Search(options, SearchMode.NormalSearch);
            commands["tm-concordance"] = options => Search(options, SearchMode.ConcordanceSearch);
            commands["tm-target-concordance"] = options => Search(options, SearchMode.TargetConcordanceSearch);
            commands["tm-reverse-lookup"] = options => Search(options, SearchMode.ReverseLookup);
        }

        public static Uri ProviderUri(HostOptions options) => new Uri("multitrans://" + options.Server);

        /// <summary>
        /// The host's credential store, holding the options' user and password for the server.
        /// </summary>
        public static ITranslationProviderCredentialStore CredentialStore(HostOptions options)
        {
            var store = new TranslationProviderCredentialStore();
            store.AddCredential(ProviderUri(options),
                new TranslationProviderCredential($"host={options.Server};userName={options.User};password={options.Password}", true));
            return store;
        }

        /// <summary>
        /// The registry's translation provider factory that takes the URI.
        /// </summary>
        public static ITranslationProviderFactory Factory(Uri uri) =>
            PluginManager.DefaultPluginRegistry.GetExtensionPoint<TranslationProviderFactoryAttribute>().Extensions
                .Select(e => (ITranslationProviderFactory)e.CreateInstance())
                .First(f => f.SupportsTranslationProviderUri(uri));

        /// <summary>
        /// The provider as the host creates it: from the factory, with the provider state --state and
        /// the credential store; then the TM choice --tms.
        /// </summary>
        public static MultiTransTranslationProvider CreateProvider(HostOptions options)
        {
            var uri = ProviderUri(options);
            var provider = (MultiTransTranslationProvider)Factory(uri).CreateTranslationProvider(uri, options["state"], CredentialStore(options));

            var tms = options.Get("tms", options["state"] == null ? "all" : null);
            if (tms != null)
            {
                var chosen = provider.Connection.ClientSession.GetTMs()
                    .Where(tm => tms == "all" || tms.Split(',').Contains(tm.Id.ToString())).ToList();
                provider.SaveSettings(chosen.Where(tm => tm is Memory).Select(tm => tm.Id).ToList(),
                    chosen.Where(tm => tm is TextBase).Select(tm => tm.Id).ToList());
            }
            var settings = provider.GetSettings();
            Console.WriteLine($"Project TMs: text bases [{string.Join(",", settings.TextBases.Value)}], team server [{string.Join(",", settings.TeamServers.Value)}]");
            return provider;
        }

        /// <summary>
        /// The factory's provider info, the UI's display info and credential check, and the
        /// provider's name, status and state.
        /// </summary>
        private static int Info(HostOptions options)
        {
            var uri = ProviderUri(options);
            var info = Factory(uri).GetTranslationProviderInfo(uri, options["state"]);
            Console.WriteLine($"Provider info: {info.Name}, {info.TranslationMethod}");

            var ui = PluginManager.DefaultPluginRegistry.GetExtensionPoint<TranslationProviderWinFormsUiAttribute>().Extensions
                .Select(e => (ITranslationProviderWinFormsUI)e.CreateInstance()).First(u => u.SupportsTranslationProviderUri(uri));
            var display = ui.GetDisplayInfo(uri, options["state"]);
            Console.WriteLine($"Display info: {display.Name}; tooltip \"{display.TooltipText}\"; image {display.SearchResultImage?.Width}x{display.SearchResultImage?.Height}; icon {display.TranslationProviderIcon?.Width}x{display.TranslationProviderIcon?.Height}");
            Console.WriteLine($"UI type: {ui.TypeName} ({ui.TypeDescription}), editing {ui.SupportsEditing}");
            Console.WriteLine($"Credentials from the store accepted: {ui.GetCredentialsFromUser(null, uri, options["state"], CredentialStore(options))}");

            var provider = CreateProvider(options);
            Console.WriteLine($"Provider: {provider.Name} at {provider.Uri}; status {(provider.StatusInfo.Available ? "available" : "unavailable")} ({provider.StatusInfo.StatusMessage})");
            Console.WriteLine($"State: {provider.SerializeState()}");
            return 0;
        }

        /// <summary>
        /// Searches --text in the mode through the provider's language direction (source and first
        /// target language): a lookup sends a segment, the others the typed text.
        /// </summary>
        private static int Search(HostOptions options, SearchMode mode)
        {
            var provider = CreateProvider(options);
            var direction = provider.GetLanguageDirection(new LanguagePair(new CultureInfo(options.Source), new CultureInfo(options.Targets[0])));
            var settings = new SearchSettings { Mode = mode };

            SearchResults results;
            if (mode == SearchMode.NormalSearch)
            {
                var segment = new Segment(direction.SourceLanguage);
                segment.Add(options.Text);
                results = direction.SearchSegment(settings, segment);
            }
            else
            {
                results = direction.SearchText(settings, options.Text);
            }

            Console.WriteLine($"{mode} \"{options.Text}\" ({direction.SourceLanguage.Name} -> {direction.TargetLanguage.Name}): {results?.Count ?? 0} result(s)");
            foreach (var result in results ?? new SearchResults())
            {
                var unit = result.MemoryTranslationUnit;
                Console.WriteLine($"  {result.ScoringResult.BaseScore,3}  {unit.SourceSegment.ToPlain()}  =>  {unit.TargetSegment.ToPlain()}");
                // The ranges belong to the side that was given tokens for highlighting.
                var highlighted = unit.SourceSegment.Tokens != null ? unit.SourceSegment : unit.TargetSegment;
                foreach (var range in result.ScoringResult.MatchingConcordanceRanges ?? new List<SegmentRange>())
                {
                    var text = highlighted.Elements.OfType<Text>().ElementAt(range.Index).Value;
                    Console.WriteLine($"       highlighted \"{text.Substring(range.From, range.Into - range.From + 1)}\" (element {range.Index}, {range.From}-{range.Into})");
                }
            }
            return 0;
        }
    }
}
