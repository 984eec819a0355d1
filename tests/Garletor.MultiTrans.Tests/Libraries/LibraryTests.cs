/*
 * Checks rules of the client libraries directly, and reads the text base tree and the language
 * mapping through a signed-in session. LibraryTests needs no server. SessionLibraryTests joins the
 * server collection, so the shared ServerFixture starts one in-process server for it. Each of its
 * tests signs in and disposes its own session.
 */
using System;
using System.Linq;
using BridaVel.BasicTypes.Search;
using BridaVel.Languages;
using BridaVel.SearchML;
using BridaVel.Utilities.CSharp.Common.SecurityServices;
using MultiTrans.SearchAPI.SearchResources;
using Garletor.MultiTrans.Tests.Server;
using Xunit;

namespace Garletor.MultiTrans.Tests.Libraries
{
    /// <summary>
    /// Rules of the client libraries (BridaVel.*, MultiTrans.SearchAPI) that the plug-ins' jobs rest on.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void PlainTextOfSmlDropsTheMarkupAndDecodesEntities()
        {
            // The r element's tags and attribute are dropped but its inner word stays, and the
            // entity &amp; becomes a single ampersand.
            Assert.Equal("Le chat & le chien", SmlText.getPlainText("Le <r b=\"B\">chat</r> &amp; le chien"));
        }

        [Fact]
        public void PasswordHasherIsChosenByTheStoredHashLength()
        {
            // The argument is the stored hash length, and HashedStringSize reports the length of
            // the hasher picked, so 32 and 44 each select their own hasher.
            Assert.Equal(32, new LoginPasswordHasher(32).HashedStringSize());
            Assert.Equal(44, new LoginPasswordHasher(44).HashedStringSize());
            // An unknown length falls back to the first hasher.
            Assert.Equal(32, new LoginPasswordHasher(7).HashedStringSize());
        }

        [Fact]
        public void BoundResultsReadTheirSourceFromTheParagraph()
        {
            var paragraph = new ParagraphResults { source = "One two. Three four." };
            // The span 9 and 11 selects characters 9 through 19 of the source, which is "Three
            // four.".
            var sentence = paragraph.addSentence(9, 11, null, 0);
            sentence.add(new MTResult(0, 10, "Trois quatre.", true, 1f, null, 2, false, false, "mt", "MT"));

            // Unbinding cuts the link from the sentence to the paragraph text it reads.
            paragraph.unbindResults();
            // Assert.Throws needs the exact type, so reading source while unbound must throw a
            // plain Exception and not a subclass.
            Assert.Throws<Exception>(() => sentence.source);

            // Binding again restores the link, so the result's owner, the sentence, yields its
            // slice of the paragraph.
            paragraph.bindResults();
            Assert.Equal("Three four.", paragraph.enumerateResults().Single().owner.source);
        }
    }

    /// <summary>
    /// The text base tree and the language mapping as the client session reads them from the server.
    /// </summary>
    [Collection(ServerCollection.Name)]
    public class SessionLibraryTests
    {
        private readonly ServerFixture _fixture;

        public SessionLibraryTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void TextBaseTreeGivesMemoriesWithTheirFolderPaths()
        {
            // The session is disposed at the end of each test, so the tests share the server but
            // never a session.
            using (var session = _fixture.SignIn())
            {
                var tms = session.GetTMs();

                // The "Legal" text base reports its folder path, and the only memory in the tree
                // reports the folder "Team".
                Assert.Equal("Public/Legal", tms.OfType<TextBase>().Single(t => t.Name == "Legal").Path);
                Assert.Equal("Team", tms.OfType<Memory>().Single().Path);
            }
        }

        [Fact]
        public void LanguagesAreMappedToThreeLetterCodesIgnoringCase()
        {
            using (var session = _fixture.SignIn())
            {
                // The locales are passed in lower and upper case, and the mapping still finds
                // both.
                session.SetLanguages("en-us", "FR-FR");

                Assert.Equal("ENG", session.LanguageMapper.ConvertToIso3LetterCode("en-us"));
                // Converting back gives the locale in the mapping's own casing, fr-FR, and not the
                // FR-FR that was passed in.
                Assert.Equal("fr-FR", session.LanguageMapper.ConvertFromIso3LetterCode("FRA"));
                // A locale with no mapping makes SetLanguages throw instead of returning.
                Assert.Throws<LanguageMappingNotFoundException>(() => session.SetLanguages("en-US", "xx-XX"));
            }
        }
    }
}
