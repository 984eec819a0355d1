// Stand-in for the Garletor Studio host (the host is absent): the host example's commands for the
// terminology plug-in. The provider is made as the host makes it for a project that uses it: the
// factory gets a multitrans:// URI carrying the termbase choice (--termbase id, --termbase-name) and
// a credential store holding --user and --password for --server. A wrong password makes the
// factory open the login window, which is WPF and does not run under Mono.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.PluginFramework;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;
using Garletor.MultiTrans.TerminologyProvider;
using Garletor.MultiTrans.TerminologyProvider.Cache;
using Garletor.MultiTrans.TerminologyProvider.Model;
using Garletor.MultiTrans.TerminologyProvider.Services;
using Garletor.MultiTrans.TerminologyProvider.Verifier.Settings;
using Garletor.MultiTrans.TerminologyProvider.ViewModel;
using Garletor.ProjectAutomation.FileBased;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Extensions;
using Garletor.Verification.Api;
using ProjectTermbaseEntry = Garletor.ProjectAutomation.Core.Termbase;

namespace HostExample
{
    public static class TerminologyCommands
    {
        public static void Register(Dictionary<string, Func<HostOptions, int>> commands)
        {
            commands["term-search"] = Search;
            commands["term-viewer"] = Viewer;
            commands["term-verify"] = Verify;
            commands["term-settings"] = SettingsPage;
            commands["term-uri"] = UriSettings;
        }

        private static FileBasedProject CurrentProject => Program.Application.GetController<ProjectsController>().CurrentProject;

        /// <summary>
        /// The termbase the project chooses, in the project's languages.
        /// </summary>
        public static ProjectTermbase ChosenTermbase(HostOptions options)
        {
            return new ProjectTermbase
            {
                Id = int.Parse(options.Get("termbase", "1")),
                Name = options.Get("termbase-name", "General terms"),
                IsReadonly = true,
                Languages = new[] { options.Source }.Concat(options.Targets).ToList()
            };
        }

        /// <summary>
        /// The provider the factory makes for the URI (default: the server's URI with the chosen
        /// termbase in its query); null when the factory makes none.
        /// </summary>
        public static MultiTransTerminologyProvider CreateProvider(HostOptions options, Uri uri = null)
        {
            var serverUri = new Uri("multitrans://" + options.Server);
            uri = uri ?? new TerminologySettingsSerializer().SaveSettingsToUri(serverUri, ChosenTermbase(options));
            var credentialStore = new TerminologyProviderCredentialStore();
            credentialStore.AddOrUpdateCredential(serverUri, new TerminologyProviderCredential($"host={options.Server};userName={options.User};password={options.Password}", true));

            var factory = (ITerminologyProviderFactory)PluginManager.DefaultPluginRegistry.GetExtensionPoint<TerminologyProviderFactoryAttribute>().Extensions.Single().CreateInstance();
            if (!factory.SupportsTerminologyProviderUri(uri))
            {
                return null;
            }
            return (MultiTransTerminologyProvider)factory.CreateTerminologyProvider(uri, credentialStore);
        }

        /// <summary>
        /// The project's termbase entry for the provider, as the host adds it when the project uses
        /// the provider.
        /// </summary>
        public static void AddProjectTermbase(FileBasedProject project, HostOptions options, bool enabled = true)
        {
            project.GetTermbaseConfiguration().Termbases.Add(new ProjectTermbaseEntry
            {
                Name = "MultiTrans " + options.Get("termbase-name", "General terms"),
                Enabled = enabled,
                SettingsXML = $"<TermbaseSettings><Path>multitrans://{options.Server}</Path></TermbaseSettings>"
            });
        }

        /// <summary>
        /// Term recognition on --text (SearchAndMarkup, each hit's entry), then the termbase search
        /// of --term (default: the first hit).
        /// </summary>
        private static int Search(HostOptions options)
        {
            var provider = CreateProvider(options);
            if (provider == null)
            {
                Console.WriteLine("No provider was created.");
                return 1;
            }
            var ui = (ITerminologyProviderWinFormsUI)PluginManager.DefaultPluginRegistry.GetExtensionPoint<TerminologyProviderWinFormsUIAttribute>().Extensions.Single().CreateInstance();
            Console.WriteLine($"Provider {provider.Name} ({ui.TypeDescription}) at {provider.Uri}, display name {ui.GetDisplayInfo(provider.Uri).Name}, editing {ui.SupportsEditing}");
            var languages = provider.GetLanguages();
            Console.WriteLine($"Languages: {string.Join(", ", languages.Select(l => l.Locale.Name))}; definition fields: {string.Join(", ", provider.Definition.DescriptiveFields.Select(f => f.Label))}");
            var source = languages.First(l => l.Locale.Name == options.Source);
            var target = languages.First(l => l.Locale.Name == options.Targets[0]);

            // The provider answers null for empty text; the host then shows no hits.
            var hits = provider.SearchAndMarkup(options.Text, source, target, 10, SearchMode.Normal, true) ?? new List<ISearchMarkupResult>();
            Console.WriteLine($"SearchAndMarkup \"{options.Text}\": {hits.Count} hit(s)");
            foreach (SearchMarkupResultWithTermbaseName hit in hits)
            {
                Console.WriteLine($"  {hit.Text} [{hit.TermbaseName}] at {string.Join(", ", hit.Positions.Select(p => p.Start + "+" + p.Length))} -> {Translations(provider.GetEntry(hit.Id))}");
            }

            var term = options.Get("term", hits.FirstOrDefault()?.Text);
            var results = provider.Search(term, source, target, 10, SearchMode.Normal, true) ?? new List<ISearchResult>();
            Console.WriteLine($"Search \"{term}\": {results.Count} result(s)");
            foreach (SearchResultWithTermbaseName result in results)
            {
                Console.WriteLine($"  {result.Text} ({result.Language.Name}, score {result.Score}) [{result.TermbaseName}] -> {Translations(provider.GetEntry(result.Id))}");
            }
            return hits.Count > 0 ? 0 : 1;
        }

        private static string Translations(IEntry entry)
        {
            return string.Join(", ", entry.Languages.Where(l => !l.IsSource).SelectMany(l => l.Terms.Select(t => t.Value + " (" + l.Locale.Name + ")")));
        }

        /// <summary>
        /// The termbase viewer's content: the project data, the default termbase's full content and
        /// the viewer's view models (the WPF view itself does not run under Mono). With --text, the
        /// viewer jumps to the first term found in it.
        /// </summary>
        private static int Viewer(HostOptions options)
        {
            var provider = CreateProvider(options);
            var viewModel = CreateViewerViewModel(provider, out var termbase);
            if (viewModel == null)
            {
                Console.WriteLine("The termbase has no content for the project's languages.");
                return 1;
            }
            Console.WriteLine($"Termbase {viewModel.TermbaseName}: {viewModel.SourceTerms.Count} term group(s)");
            foreach (var group in viewModel.SourceTerms)
            {
                Console.WriteLine($"  {group.GroupId} {group.SourceTranslation}: {string.Join("; ", group.DetailTranslations.Select(t => t.LanguageCode + " " + string.Join(", ", t.Translations)))}");
            }

            if (!string.IsNullOrEmpty(options.Text))
            {
                var languages = provider.GetLanguages();
                var hit = provider.SearchAndMarkup(options.Text, languages.First(l => l.Locale.Name == options.Source), languages.First(l => l.Locale.Name == options.Targets[0]), 10, SearchMode.Normal, true).FirstOrDefault();
                viewModel.JumpToTerm(hit == null ? null : (ITermbaseEntry)provider.GetEntry(hit.Id), termbase);
            }
            Console.WriteLine($"Selected: {viewModel.SelectedTerm?.SourceTranslation}");
            return 0;
        }

        /// <summary>
        /// What the viewer builds for the provider's default termbase: null when the termbase has
        /// no content.
        /// </summary>
        public static TermbaseViewerViewModel CreateViewerViewModel(MultiTransTerminologyProvider provider, out IMultiTransTermbase termbase)
        {
            var data = new ProjectData(provider).Get();
            if (!data.CanRetrieveServerTermbases)
            {
                // Under Mono TerminologyService.GetTermbases fails as a whole (it names WPF's
                // MessageBox) and ProjectData logs and skips it; the server's termbases are then
                // matched here as GetTermbases does.
                var session = provider.Connection.ClientSession;
                data.FilterTermbases(session.GetTermBases().Where(tb => provider.ProjectTermbases.Exists(p => p.Id == tb.Id))
                    .Select(tb => (IServerTermbase)new ServerTermbase(tb, session.GetTermBaseLanguages(tb))).ToList());
            }
            termbase = data.DefaultTermbase;
            if (provider.TerminologyService.GetFullTermbaseContent(termbase, data.SourceLanguage.IsoAbbreviation) == null)
            {
                return null;
            }
            var viewModel = new TermbaseViewerViewModel(termbase, data.SourceLanguage, data.TargetLanguages);
            viewModel.JumpToTerm(null, termbase);
            return viewModel;
        }

        /// <summary>
        /// The verifier over --segments "source|target;source|target" (segment ids 1, 2, ...).
        /// </summary>
        private static int Verify(HostOptions options)
        {
            var pairs = options.Get("segments", string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select((pair, i) => new SegmentPair((i + 1).ToString(), pair.Split('|')[0], pair.Split('|')[1])).ToList<ISegmentPair>();
            if (CreateProvider(options) == null)
            {
                Console.WriteLine("No provider was created.");
                return 1;
            }
            AddProjectTermbase(CurrentProject, options);
            var messages = RunVerifier(options, pairs);
            Console.WriteLine($"{messages.Count} message(s)");
            messages.ForEach(Console.WriteLine);
            return 0;
        }

        /// <summary>
        /// Runs the verifier over the pairs as the host does, with the verifier enabled in the
        /// current project's settings, and returns the messages it reported.
        /// </summary>
        public static List<string> RunVerifier(HostOptions options, IEnumerable<ISegmentPair> pairs)
        {
            var verifier = (IBilingualVerifier)PluginManager.DefaultPluginRegistry.GetExtensionPoint<GlobalVerifierAttribute>().Extensions.Single().CreateInstance();
            var settings = CurrentProject.GetSettings();
            settings.GetSettingsGroup(((IGlobalVerifier)verifier).SettingsId).GetSetting<bool>("Enabled", false).Value = true;
            var sharedObjects = new SharedObjects();
            sharedObjects.PublishSharedObject("SettingsBundle", settings);
            var reporter = new MessageReporter();

            verifier.SetSharedObjects(sharedObjects);
            verifier.MessageReporter = reporter;
            verifier.Initialize(new DocumentProperties { SourceLanguage = new Language(options.Source), TargetLanguage = new Language(options.Targets[0]) });
            Console.WriteLine($"Verifier {((IGlobalVerifier)verifier).Name}: enabled {verifier.Enabled}");
            verifier.ProcessParagraphUnit(new ParagraphUnit(pairs));
            verifier.FileComplete();
            verifier.Complete();
            return reporter.Messages;
        }

        /// <summary>
        /// The verification settings page in a form: load, change (--check-forbidden, --fuzzy), save,
        /// then reset to the defaults.
        /// </summary>
        private static int SettingsPage(HostOptions options)
        {
            var project = CurrentProject;
            AddProjectTermbase(project, options);
            var page = (AbstractSettingsPage)PluginManager.DefaultPluginRegistry.GetExtensionPoint<GlobalVerifierSettingsPageAttribute>().Extensions.Single().CreateInstance();
            page.DataSource = project.GetSettings();
            using (var form = new Form())
            {
                var control = (VerifcationSettings)page.GetControl();
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.Show();
                page.OnActivate();
                Print("Loaded", control);

                control.CheckForbidden = bool.Parse(options.Get("check-forbidden", "false"));
                control.CheckNonUsageSeverity = 2;
                control.ExcludeFuzzyMatch = true;
                control.ExcludeFuzzyMatchValue = int.Parse(options.Get("fuzzy", "85"));
                if (!page.ValidateInput())
                {
                    return 1;
                }
                page.Save();
                page.AfterSave();
                project.Save();
                var saved = new FileBasedProject(project.FilePath).GetSettings().GetSettingsGroup<MultiTransVerificationSettings>();
                Console.WriteLine($"Saved: check forbidden {saved.CheckForbidden.Value}, non-usage severity {saved.CheckNonUsageSeverity.Value}, exclude fuzzy {saved.ExcludeFuzzyMatch.Value} above {saved.ExcludeFuzzyMatchValue.Value}");

                page.ResetToDefaults();
                Print("Reset", control);
                page.Dispose();
            }
            return 0;
        }

        private static void Print(string state, VerifcationSettings control)
        {
            Console.WriteLine($"{state}: termbase {control.TermbaseName}; check non-usage {control.CheckNonUsage} (severity {control.CheckNonUsageSeverity}), check forbidden {control.CheckForbidden} (severity {control.CheckForbiddenSeverity}); exclude perfect {control.ExcludePerfectMatch}, exact {control.ExcludeExactMatch}, fuzzy {control.ExcludeFuzzyMatch} above {control.ExcludeFuzzyMatchValue}; ignore locked {control.IgnoreLockedContent}");
        }

        /// <summary>
        /// The termbase choice written into a URI and read back, a provider made from that URI
        /// (which keeps the choice in the project), and a provider made from the bare URI, which
        /// takes it from the project.
        /// </summary>
        private static int UriSettings(HostOptions options)
        {
            var serializer = new TerminologySettingsSerializer();
            var uri = serializer.SaveSettingsToUri(new Uri("multitrans://" + options.Server), ChosenTermbase(options));
            Console.WriteLine($"URI: {uri}");
            Console.WriteLine($"Read back: {Describe(serializer.RetrieveSettingFromUri(uri))}");

            Console.WriteLine($"Provider from the URI: {Describe(CreateProvider(options, uri)?.ProjectTermbases)}");
            Console.WriteLine($"Project settings: {Describe(CurrentProject.GetSettings().GetSettingsGroup<MultiTransTerminologyProviderSettings>().Termbases.Value)}");
            Console.WriteLine($"Provider from multitrans://{options.Server}: {Describe(CreateProvider(options, new Uri("multitrans://" + options.Server))?.ProjectTermbases)}");
            return 0;
        }

        private static string Describe(List<ProjectTermbase> termbases)
        {
            return termbases == null ? "none" : string.Join("; ", termbases.Select(t => $"{t.Id} {t.Name} ({string.Join(", ", t.Languages)})"));
        }
    }
}
