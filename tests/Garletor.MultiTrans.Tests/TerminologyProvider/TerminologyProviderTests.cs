/*
 * Drives the terminology provider end to end against the shared server fixture. Each test builds
 * command-line style options, opens a project through the host program and creates a provider from
 * those options. The tests then check term search and markup positions, the viewer's view model,
 * matching of cached project termbases, the verifier's messages and its settings page, and the
 * termbase choice carried in a provider URI. The verifier tests add a project termbase to the
 * current project before running the verifier. The paged-termbase test adds data to the fixture
 * shared by the whole collection and takes it out again in a finally block.
 */
using System;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.MultiTrans.Tests.Server;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;
using Garletor.MultiTrans.TerminologyProvider;
using Garletor.MultiTrans.TerminologyProvider.Model;
using Garletor.MultiTrans.TerminologyProvider.Services;
using Garletor.MultiTrans.TerminologyProvider.Verifier.Settings;
using Garletor.ProjectAutomation.FileBased;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Extensions;
using Garletor.Verification.Api;
using HostExample;
using MultiTrans.Server;
using Program = HostExample.Program;
using ProjectData = Garletor.MultiTrans.TerminologyProvider.Cache.ProjectData;
using Xunit;

namespace Garletor.MultiTrans.Tests.TerminologyProvider
{
    /// <summary>
    /// The terminology provider as the host example joins it: factory -> provider -> search,
    /// the viewer's view models, the verifier's lifecycle and its settings page, against the server
    /// stand-in.
    /// </summary>
    [Collection(ServerCollection.Name)]
    public class TerminologyProviderTests
    {
        /// <summary>
        /// A segment's origin: a 100% match from a TM.
        /// </summary>
        private class ExactMatchOrigin : ITranslationOrigin
        {
            /// <summary>
            /// A 100% match from a TM: the exact-match exclusion test expects a segment with this
            /// origin to be skipped when ExcludeExactMatch is on.
            /// </summary>
            public byte MatchPercent => 100;
            public string OriginType => "tm";
            public ITranslationOrigin OriginBeforeAdaptation => null;
        }

        /// <summary>
        /// Shared across every test class in the server collection, so data added to it must be
        /// removed again.
        /// </summary>
        private readonly ServerFixture _fixture;

        public TerminologyProviderTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// The connection and language arguments each test needs, followed by any extra ones such
        /// as a termbase id and name; each call builds a new HostOptions.
        /// </summary>
        private static HostOptions Options(params string[] more) => new HostOptions(new[]
        {
            "--server", ServerFixture.Host, "--user", ServerFixture.User, "--password", ServerFixture.Password,
            "--source", "en-US", "--target", "fr-FR"
        }.Concat(more));

        /// <summary>
        /// Starts the host program and opens a new project from the options, which then becomes the
        /// projects controller's current project.
        /// </summary>
        private static FileBasedProject Open(HostOptions options)
        {
            Program.Start();
            return Program.OpenProject(options);
        }

        /// <summary>
        /// The project is opened first because the provider is built from the current project's
        /// termbase setup: with a disabled project termbase, CreateProvider returns null.
        /// </summary>
        private static MultiTransTerminologyProvider Provider(HostOptions options)
        {
            Open(options);
            return TerminologyCommands.CreateProvider(options);
        }

        /// <summary>
        /// Single throws if the provider lists the locale zero times or more than once, so a
        /// duplicated language fails the test here.
        /// </summary>
        private static ILanguage Language(MultiTransTerminologyProvider provider, string name) =>
            provider.GetLanguages().Single(l => l.Locale.Name == name);

        /// <summary>
        /// Whatever project was opened last through Open or Provider, which the verifier and
        /// settings tests then change.
        /// </summary>
        private static FileBasedProject CurrentProject => Program.Application.GetController<ProjectsController>().CurrentProject;

        [Fact]
        public void TermSearchFindsTheTermsOfASentenceWithTheirTranslation()
        {
            var provider = Provider(Options());
            var en = Language(provider, "en-US");
            var fr = Language(provider, "fr-FR");

            // SearchAndMarkup finds the terms inside the sentence: "cat" and "milk" come back in
            // sentence order, and each hit's Id resolves to an entry through GetEntry.
            var hits = provider.SearchAndMarkup("The cat drinks milk.", en, fr, 10, SearchMode.Normal, true);

            Assert.Equal(new[] { "cat", "milk" }, hits.Select(h => h.Text));
            Assert.Equal("chat", provider.GetEntry(hits[0].Id).Languages.Single(l => !l.IsSource).Terms.Single().Value);
            // Search keeps only the entries whose term contains the searched text.
            Assert.Empty(provider.Search("The cat drinks milk.", en, fr, 10, SearchMode.Normal, true));
            // Search, unlike SearchAndMarkup, matches the searched text against the terms, so only
            // the single word "milk" finds an entry; its result also carries the termbase's name.
            var result = (SearchResultWithTermbaseName)Assert.Single(provider.Search("milk", en, fr, 10, SearchMode.Normal, true));
            Assert.Equal("MultiTrans-General terms", result.TermbaseName);
        }

        [Fact]
        public void MarkupGivesOneEntryWithAPositionPerOccurrence()
        {
            var provider = Provider(Options());

            // "file" occurs twice but both occurrences belong to one entry, so markup returns one
            // hit holding two positions.
            var hit = (SearchMarkupResultWithTermbaseName)Assert.Single(provider.SearchAndMarkup("Open the file and save the file.", Language(provider, "en-US"), Language(provider, "fr-FR"), 10, SearchMode.Normal, true));

            // Positions are zero-based character offsets: "Open the " is 9 characters, so the
            // first "file" starts at 9, and "Open the file and save the " is 27 characters, so the
            // second starts at 27.
            Assert.Equal(new[] { 9, 27 }, hit.Positions.Select(p => p.Start));
            Assert.All(hit.Positions, p => Assert.Equal(4, p.Length));
            Assert.Equal("fichier", provider.GetEntry(hit.Id).Languages[1].Terms.Single().Value);
        }

        [Fact]
        public void ViewerShowsEveryTermGroupOfAPagedTermbase()
        {
            // Sixty groups, each with one English and one French term; term ids 2i-1 and 2i keep
            // every term id unique across the termbase.
            var termbase = new TermBaseData { Id = 90, Name = "Paged terms" };
            for (var i = 1; i <= 60; i++)
            {
                termbase.Groups.Add(new TermGroupData
                {
                    Id = i,
                    Terms =
                    {
                        new TermData { Id = 2 * i - 1, Language = "ENG", Text = $"term{i:D2}", Status = "Accepted" },
                        new TermData { Id = 2 * i, Language = "FRA", Text = $"terme{i:D2}", Status = "Accepted" }
                    }
                });
            }
            // Added to the fixture's server data so the provider can list it by its id, 90.
            _fixture.Server.Data.TermBases.Add(termbase);
            try
            {
                var provider = Provider(Options("--termbase", "90", "--termbase-name", "Paged terms"));

                var viewModel = TerminologyCommands.CreateViewerViewModel(provider, out _);

                // All 60 groups must reach the view model, and the first one is selected; checking
                // group 60 as well catches a listing that stops before the end.
                Assert.Equal(60, viewModel.SourceTerms.Count);
                Assert.Equal("term01", viewModel.SelectedTerm.SourceTranslation);
                var last = viewModel.SourceTerms.Single(g => g.GroupId == 60);
                // The server stores the languages as "ENG" and "FRA", while the viewer's details
                // are expected to show them as the project's locale names.
                Assert.Equal(new[] { "en-US", "fr-FR" }, last.DetailTranslations.Select(t => t.LanguageCode));
                Assert.Equal("terme60", last.DetailTranslations[1].Translations.Single());
            }
            finally
            {
                // Removed even when an assertion fails, so later tests in the collection don't see
                // the extra termbase.
                _fixture.Server.Data.TermBases.Remove(termbase);
            }
        }

        /// <summary>
        /// Project data matched again, as after a new sign-in, holds each project termbase once; one
        /// that the server list lacks has no source language.
        /// </summary>
        [Fact]
        public void ProjectDataMatchedAgainHoldsEachTermbaseOnce()
        {
            var provider = Provider(Options());
            // Uses the provider's signed-in session to build the same server termbase list, with
            // languages, that project data is matched against.
            var session = provider.Connection.ClientSession;
            var data = new ProjectData(provider).Get();
            var serverTermbases = session.GetTermBases().Select(tb => (IServerTermbase)new ServerTermbase(tb, session.GetTermBaseLanguages(tb))).ToList();

            // The first match fills the project data; the assertion below matches again with the
            // same list and expects the result still to hold one termbase rather than a duplicate.
            data.FilterTermbases(serverTermbases);

            Assert.Single(data.FilterTermbases(serverTermbases));
            // Matching with a list that lacks termbase 1 still keeps the project's termbase, but
            // it then has no source language.
            Assert.Null(data.GetSourceLanguage(Assert.Single(data.FilterTermbases(serverTermbases.Where(tb => tb.Id != 1).ToList()))));
        }

        [Fact]
        public void VerifierReportsAMissingAndAForbiddenTermAndNothingForACorrectPair()
        {
            var options = Options();
            Provider(options);
            TerminologyCommands.AddProjectTermbase(CurrentProject, options);

            // Segment 1 uses the expected target terms. Segment 2 lacks the target term for a
            // source term, which gives a warning. Segment 3 uses a term that is forbidden, which
            // gives an error.
            var messages = TerminologyCommands.RunVerifier(options, new[]
            {
                new SegmentPair("1", "The cat drinks milk.", "Le chat boit du lait."),
                new SegmentPair("2", "The dog sleeps in the garden.", "Le chien dort dans le parc."),
                new SegmentPair("3", "The cat sits on the mat.", "Le chat est assis sur le paillasson.")
            });

            // Each message reads as severity, message text and the segment id in brackets, so
            // nothing appears for segment 1.
            Assert.Equal(new[] { $"Warning: {PluginResources.Verifier_MissingTargetTerm} (2)", $"Error: {PluginResources.Verifier_ForbiddenUsage} (3)" }, messages);
        }

        [Fact]
        public void VerifierSkipsAnExactMatchWhenExactMatchesAreExcluded()
        {
            var options = Options();
            Provider(options);
            TerminologyCommands.AddProjectTermbase(CurrentProject, options);
            // Changes the project's verification settings, which the verifier reads when it runs.
            CurrentProject.GetSettings().GetSettingsGroup<MultiTransVerificationSettings>().ExcludeExactMatch.Value = true;
            var exact = new SegmentPair("1", "The dog sleeps in the garden.", "Le chien dort dans le parc.");
            ((SegmentPairProperties)exact.Properties).TranslationOrigin = new ExactMatchOrigin();

            // Both segments have the same text; only the second, which has no exact-match origin,
            // may produce a message.
            var messages = TerminologyCommands.RunVerifier(options, new ISegmentPair[] { exact, new SegmentPair("2", "The dog sleeps in the garden.", "Le chien dort dans le parc.") });

            Assert.Equal(new[] { $"Warning: {PluginResources.Verifier_MissingTargetTerm} (2)" }, messages);
        }

        /// <summary>
        /// The termbase settings the host writes hold more elements than the path, with no
        /// whitespace between them; the verifier still finds the server in them.
        /// </summary>
        [Fact]
        public void VerifierReadsThePathAmongOtherTermbaseSettings()
        {
            var options = Options();
            Provider(options);
            TerminologyCommands.AddProjectTermbase(CurrentProject, options);
            // Replaces the settings string that AddProjectTermbase wrote with one in which the
            // Path element sits between other elements.
            CurrentProject.GetTermbaseConfiguration().Termbases.Single().SettingsXML =
                $"<TermbaseSettings><IsOpen>true</IsOpen><Path>multitrans://{ServerFixture.Host}</Path><Filter>0</Filter></TermbaseSettings>";

            var messages = TerminologyCommands.RunVerifier(options, new[] { new SegmentPair("1", "The dog sleeps in the garden.", "Le chien dort dans le parc.") });

            Assert.Equal(new[] { $"Warning: {PluginResources.Verifier_MissingTargetTerm} (1)" }, messages);
        }

        [Fact]
        public void DisabledProjectTermbaseGetsNoProviderAndNoVerification()
        {
            var options = Options();
            Open(options);
            // The project termbase is added disabled, so it is present in the project but switched
            // off.
            TerminologyCommands.AddProjectTermbase(CurrentProject, options, enabled: false);

            // Both checks use the same options as the other tests, so a null provider and an empty
            // message list come from the disabled flag alone.
            Assert.Null(TerminologyCommands.CreateProvider(options));
            Assert.Empty(TerminologyCommands.RunVerifier(options, new[] { new SegmentPair("1", "The dog sleeps in the garden.", "Le chien dort dans le parc.") }));
        }

        [Fact]
        public void SettingsPageSavesTheChangedValuesAndResetsToTheDefaults()
        {
            var project = Open(Options());
            // The settings page comes from the plug-in registry's global verifier settings
            // extension, the same way the host finds it.
            var page = (AbstractSettingsPage)PluginManager.DefaultPluginRegistry.GetExtensionPoint<GlobalVerifierSettingsPageAttribute>().Extensions.Single().CreateInstance();
            // The page must have its data source, and its control must be created, before
            // OnActivate loads the values into the control.
            page.DataSource = project.GetSettings();
            var control = (VerifcationSettings)page.GetControl();
            page.OnActivate();

            control.CheckForbidden = false;
            control.ExcludeFuzzyMatch = true;
            control.ExcludeFuzzyMatchValue = 85;
            // Save writes the control's values into the settings group; AfterSave follows it, in
            // the order in which the host calls them.
            page.Save();
            page.AfterSave();

            var saved = project.GetSettings().GetSettingsGroup<MultiTransVerificationSettings>();
            Assert.False(saved.CheckForbidden.Value);
            Assert.True(saved.ExcludeFuzzyMatch.Value);
            Assert.Equal(85, saved.ExcludeFuzzyMatchValue.Value);

            // ResetToDefaults puts the control back to the defaults: forbidden-term checking on,
            // fuzzy-match exclusion off, threshold 99.
            page.ResetToDefaults();
            Assert.True(control.CheckForbidden);
            Assert.False(control.ExcludeFuzzyMatch);
            Assert.Equal(99, control.ExcludeFuzzyMatchValue);
            page.Dispose();
        }

        [Fact]
        public void UriCarriesTheTermbaseChoiceIntoTheProviderAndTheProjectsChoiceWins()
        {
            var options = Options("--termbase", "2", "--termbase-name", "Legal terms");
            Open(options);
            var serializer = new TerminologySettingsSerializer();

            // The base URI already has the query client=1, and saving the chosen termbase into the
            // URI is expected to keep it.
            var uri = serializer.SaveSettingsToUri(new Uri("multitrans://localhost?client=1"), TerminologyCommands.ChosenTermbase(options));

            // Reading the URI back gives one termbase with its name and both project languages.
            var read = Assert.Single(serializer.RetrieveSettingFromUri(uri));
            Assert.Equal("Legal terms", read.Name);
            Assert.Equal(new[] { "en-US", "fr-FR" }, read.Languages);
            Assert.Contains("client=1", uri.Query);
            // A provider made from this URI takes termbase 2 as its single project termbase.
            Assert.Equal(2, TerminologyCommands.CreateProvider(options, uri).ProjectTermbases.Single().Id);
            // A URI choosing termbase 1 for the same project still gets the project's termbase 2.
            Assert.Equal(2, TerminologyCommands.CreateProvider(Options()).ProjectTermbases.Single().Id);
        }
    }
}
