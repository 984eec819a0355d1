using System.Collections.Generic;
using System.Linq;
using BridaVel.BasicTypes.Search;
using MultiTrans.SearchAPI;
using MultiTrans.SearchAPI.TermBases;
using Xunit;

namespace Garletor.MultiTrans.Tests.Server
{
    /// <summary>
    /// The MultiTrans server stand-in, reached through the client library's ClientSession.
    /// </summary>
    [Collection(ServerCollection.Name)]
    public class ServerTests
    {
        private readonly ServerFixture _fixture;

        public ServerTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void SignInAndTmSearchFindTheFuzzyHitWithItsScore()
        {
            using (var session = _fixture.SignIn())
            {
                session.SetLanguages("en-US", "fr-FR");
                session.SetTMs(session.GetTMs());
                session.FuzzyFactor = 0.8f;

                var hits = session.SearchTMs("The cat sits on the red mat.").enumerateResults().OfType<TextBaseResult>().ToList();

                var hit = Assert.Single(hits);
                Assert.Equal("The cat sits on the mat.", hit.MatchedSource);
                Assert.Equal("Le chat est assis sur le tapis.", hit.translation);
                Assert.Equal(6f / 7, hit.fuzzyMatch, 3);
                Assert.Equal("General", hit.sourceName);
            }
        }

        [Fact]
        public void WrongPasswordFailsTheSignIn()
        {
            var result = ClientSession.Connect(ServerFixture.Host, true, ServerFixture.User, "wrong password");

            Assert.False(result.Succeeded);
            Assert.NotEqual(0, result.ErrorCode);
        }

        [Fact]
        public void TermSearchFindsATermInsideASentence()
        {
            using (var session = _fixture.SignIn())
            {
                session.SetLanguages("en-US", "fr-FR");
                session.SetTermbases(session.GetTermBases().Where(t => t.Name == "General terms"));
                session.TermBaseSubsegmentMinLength = 1;

                var hits = session.SearchTermBases("The dog sleeps in the garden.").enumerateResults().OfType<TermBaseResult>().ToList();

                var dog = Assert.Single(hits, h => h.stemmedText == "dog");
                Assert.Equal("chien", dog.translation);
                Assert.Equal(4, dog.lowerBound);
                Assert.Equal("dog", dog.source);
                Assert.Contains(hits, h => h.translation == "jardin");
            }
        }

        [Fact]
        public void TermPagesEndOnTheLastPage()
        {
            using (var session = _fixture.SignIn())
            {
                var termBase = session.GetTermBases().Single(t => t.Name == "General terms");
                var english = session.GetTermBaseLanguages(termBase).Languages.Single(l => l.IsoCode == "en-US");
                var pages = new List<TermPage>();

                TermPage page = null;
                do
                {
                    page = session.GetTermPage(english, page, 3);
                    pages.Add(page);
                }
                while (!page.IsLastPage);

                var texts = pages.SelectMany(p => p.Terms).Select(t => t.Text).ToList();
                Assert.Equal(new[] { 3, 3, 1 }, pages.Select(p => p.Terms.Count));
                Assert.Equal(session.GetTermCount(english), texts.Count);
                Assert.Equal(new[] { "cat", "dog", "file", "garden", "mat", "milk", "window" }, texts);
            }
        }
    }
}
