/*
 * Runs the translation provider end to end against the shared server fixture. Most tests start the
 * host program, open a project with the chosen TMs and take the en-US to fr-FR language direction
 * from the created provider. They then check segment lookup, source and target concordance,
 * reverse lookup and how the TM choice is restored. Further tests cover the credentials UI,
 * sign-in and log-off on a session connection without a project, and the results service's
 * whole-word highlighting, which needs no server.
 */
using System;
using System.Globalization;
using System.Linq;
using BridaVel.Services.TextBase.Search.Contracts;
using Garletor.Core.PluginFramework;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.MultiTrans.Integration.Core.Services.Providers;
using Garletor.MultiTrans.Tests.Server;
using Garletor.MultiTrans.TranslationProvider;
using Garletor.MultiTrans.TranslationProvider.Services;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using HostExample;
using Xunit;

namespace Garletor.MultiTrans.Tests.TranslationProvider
{
    /// <summary>
    /// The translation provider as the host example joins it: factory -> provider -> language
    /// direction -> search, against the server stand-in.
    /// </summary>
    [Collection(ServerCollection.Name)]
    public class TranslationProviderTests
    {
        /// <summary>
        /// The same connection and language arguments as the terminology tests, plus extras such as
        /// --tms.
        /// </summary>
        private static HostOptions Options(params string[] more) => new HostOptions(new[]
        {
            "--server", ServerFixture.Host, "--user", ServerFixture.User, "--password", ServerFixture.Password,
            "--source", "en-US", "--target", "fr-FR"
        }.Concat(more));

        /// <summary>
        /// A new project and a provider for it with the TMs --tms; its en-US -> fr-FR direction.
        /// </summary>
        private static MultiTransTranslationProviderLanguageDirection Direction(string tms)
        {
            Program.Start();
            var options = Options("--tms", tms);
            Program.OpenProject(options);
            // The cast holds only if the provider gives back its own language direction type,
            // whose search methods the tests call directly.
            return (MultiTransTranslationProviderLanguageDirection)TranslationCommands.CreateProvider(options)
                .GetLanguageDirection(new LanguagePair(new CultureInfo("en-US"), new CultureInfo("fr-FR")));
        }

        [Fact]
        public void FactoryTakesOnlyMultiTransUris()
        {
            Program.Start();
            // The factory is built for a multitrans URI, and the test checks that it turns down an
            // https one.
            var factory = TranslationCommands.Factory(new Uri("multitrans://localhost"));

            Assert.False(factory.SupportsTranslationProviderUri(new Uri("https://localhost")));
        }

        [Fact]
        public void UiAcceptsTheStoredCredentials()
        {
            Program.Start();
            var options = Options();
            var ui = (ITranslationProviderWinFormsUI)PluginManager.DefaultPluginRegistry
                .GetExtensionPoint<TranslationProviderWinFormsUiAttribute>().Extensions.Single().CreateInstance();

            // Passing the credential store that already holds the options' credentials, the UI is
            // expected to accept them and return true.
            Assert.True(ui.GetCredentialsFromUser(null, TranslationCommands.ProviderUri(options), null, TranslationCommands.CredentialStore(options)));
        }

        [Fact]
        public void LookupGivesTranslationAndScoreOfExactAndFuzzySegments()
        {
            var direction = Direction("1");
            var exact = new Segment(direction.SourceLanguage);
            exact.Add("The cat sits on the mat.");
            var fuzzy = new Segment(direction.SourceLanguage);
            fuzzy.Add("The cat sits on the red mat.");

            // Both segments are searched in one call, and one result list comes back per segment,
            // in the same order.
            var results = direction.SearchSegments(new SearchSettings { Mode = SearchMode.NormalSearch }, new[] { exact, fuzzy });

            Assert.All(results, r => Assert.Equal("Le chat est assis sur le tapis.", r.First().MemoryTranslationUnit.TargetSegment.ToPlain()));
            // The unchanged sentence scores 100 and the sentence with the added word "red" scores
            // 85, while both give back the same stored translation.
            Assert.Equal(new[] { 100, 85 }, results.Select(r => r.First().ScoringResult.BaseScore));
        }

        [Fact]
        public void ConcordanceHitHighlightsTheWordInTheSource()
        {
            // The word is searched in the source language, so the hit is the unit whose source
            // holds "milk".
            var results = Direction("1").SearchText(new SearchSettings { Mode = SearchMode.ConcordanceSearch }, "milk");

            var hit = Assert.Single(results);
            Assert.Equal("Le chat boit du lait.", hit.MemoryTranslationUnit.TargetSegment.ToPlain());
            var range = Assert.Single(hit.ScoringResult.MatchingConcordanceRanges);
            // From and Into are inclusive character offsets: in "The cat drinks milk." the "m" is
            // at 15 and the "k" at 18, covering the four letters of "milk".
            Assert.Equal((0, 15, 18), (range.Index, range.From, range.Into));
        }

        [Fact]
        public void TargetConcordanceFindsTheTargetTextAndHighlightsIt()
        {
            // Target concordance searches the target text, so "lait" finds the unit from the
            // target side.
            var results = Direction("1").SearchText(new SearchSettings { Mode = SearchMode.TargetConcordanceSearch }, "lait");

            var hit = Assert.Single(results);
            Assert.Equal("The cat drinks milk.", hit.MemoryTranslationUnit.SourceSegment.ToPlain());
            var range = Assert.Single(hit.ScoringResult.MatchingConcordanceRanges);
            // "Le chat boit du " is 16 characters, so "lait" spans 16 to 19, inclusive.
            Assert.Equal((0, 16, 19), (range.Index, range.From, range.Into));
        }

        [Fact]
        public void ReverseLookupFindsTheUnitOfATargetLanguageText()
        {
            // The searched text is a target-language sentence, and the unit comes back with source
            // and target swapped.
            var results = Direction("1").SearchText(new SearchSettings { Mode = SearchMode.ReverseLookup }, "Le chat boit du lait.");

            var unit = Assert.Single(results).MemoryTranslationUnit;
            Assert.Equal(("Le chat boit du lait.", "The cat drinks milk."), (unit.SourceSegment.ToPlain(), unit.TargetSegment.ToPlain()));
        }

        [Fact]
        public void TmChoiceIsFoundAgainFromTheSavedProjectAndFromTheProviderState()
        {
            Program.Start();
            // "2,3" chooses two TMs; the assertion below expects 2 among the text bases and 3
            // among the team servers.
            var options = Options("--tms", "2,3");
            var project = Program.OpenProject(options);
            // The provider's serialized state is kept so that a second provider can be built from
            // it later.
            var state = TranslationCommands.CreateProvider(options).SerializeState();
            var uri = TranslationCommands.ProviderUri(options);
            var controller = Program.Application.GetController<ProjectsController>();

            // Opening the project again from its saved file makes the first provider take its TM
            // choice from the project as it was stored on disk.
            controller.Open(new FileBasedProject(project.FilePath));
            // No state is passed here, so the choice can only come from the project.
            var fromProject = ((MultiTransTranslationProvider)TranslationCommands.Factory(uri)
                .CreateTranslationProvider(uri, null, TranslationCommands.CredentialStore(options))).GetSettings();
            Program.OpenProject(options);
            // This provider is built from the saved state after a project has been opened again.
            var fromState = ((MultiTransTranslationProvider)TranslationCommands.Factory(uri)
                .CreateTranslationProvider(uri, state, TranslationCommands.CredentialStore(options))).GetSettings();

            Assert.All(new[] { fromProject, fromState }, s => Assert.Equal(new[] { 2, 3 }, s.TextBases.Value.Concat(s.TeamServers.Value)));
        }

        /// <summary>
        /// With no project open or selected the provider is still made, and keeps its state's TM
        /// choice.
        /// </summary>
        [Fact]
        public void ProviderWithoutAProjectKeepsTheTmChoiceOfItsState()
        {
            Program.Start();
            var options = Options();
            // Closing the project just opened leaves no current project for the provider to read
            // from.
            Program.Application.GetController<ProjectsController>().Close(Program.OpenProject(options));
            var uri = TranslationCommands.ProviderUri(options);
            const string state = "{\"TextBaseIds\":[2],\"TeamServerIds\":[3]}";

            var provider = (MultiTransTranslationProvider)TranslationCommands.Factory(uri).CreateTranslationProvider(uri, state, TranslationCommands.CredentialStore(options));

            // The state must come back exactly as given, including property order and formatting,
            // because the strings are compared character for character.
            Assert.Equal(state, provider.SerializeState());
        }

        /// <summary>
        /// The factory signs in with showLoginDialog true, so a wrong password reaches the WPF login
        /// dialog, which does not run under Mono: the part that runs is the passive sign-in with the
        /// stored credentials failing, and SessionConnection.Login throwing as its comment says.
        /// </summary>
        [Fact]
        public void WrongPasswordFailsTheSignIn()
        {
            var cache = new EncryptedDisk<Identity>(new IdentityLocator("TranslationProviderTestsIdentity").GetPath());
            // Clearing the identity cache leaves no remembered sign-in that could succeed in place
            // of the wrong password.
            cache.ClearAll();
            var connection = new SessionConnection(cache, ConnectionType.Translation);
            var credentials = connection.GetCredentials($"host=localhost;userName={ServerFixture.User};password=wrong", out _);

            // With the final argument false no dialog is shown, so the failed sign-in simply
            // returns false.
            Assert.False(connection.EnsureLoggedIn(new Uri("multitrans://localhost"), credentials, false));
            Assert.Throws<AggregateException>(() => connection.Login("localhost", ServerFixture.User, "wrong", false));
        }

        /// <summary>
        /// A log-off ends the server session once: signing in again and disposing the connection
        /// afterwards don't log the ended session off a second time.
        /// </summary>
        [Fact]
        public void SignInAgainAfterALogOffAndDisposeDontEndTheSessionTwice()
        {
            var cache = new EncryptedDisk<Identity>(new IdentityLocator("TranslationProviderTestsIdentity").GetPath());
            cache.ClearAll();
            var connection = new SessionConnection(cache, ConnectionType.Translation);

            // Only the two sign-ins are asserted; the test passes as long as the second LogOff and
            // the Dispose don't throw.
            Assert.True(connection.Login("localhost", ServerFixture.User, ServerFixture.Password, false));
            connection.LogOff();
            Assert.True(connection.Login("localhost", ServerFixture.User, ServerFixture.Password, false));
            connection.LogOff();
            connection.Dispose();
        }

        [Fact]
        public void ConcordanceHighlightsWholeWordsOnly()
        {
            var search = new Segment(new CultureInfo("en-US"));
            search.Add("cat");
            // The results service is used directly with hand-made hits, so no server or project is
            // involved.
            var service = new TranslationResultsService();
            var settings = new SearchSettings { Mode = SearchMode.ConcordanceSearch };

            // "cats" contains "cat" but is a different word, so no range is highlighted; in "a
            // cat" the whole word matches and gives one range.
            Assert.Empty(service.CreateConcordanceSearchResult(settings, search, new TermHit { SourceSegmentText = "a cats", TargetSegmentText = "des chats" })
                .ScoringResult.MatchingConcordanceRanges);
            Assert.Single(service.CreateConcordanceSearchResult(settings, search, new TermHit { SourceSegmentText = "a cat", TargetSegmentText = "un chat" })
                .ScoringResult.MatchingConcordanceRanges);
        }
    }
}
