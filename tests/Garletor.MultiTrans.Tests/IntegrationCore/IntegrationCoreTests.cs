/*
 * Tests for the shared integration core. They check that an encrypted on-disk identity store gives
 * back what was stored, how a SessionConnection turns typed server addresses into URIs, and how
 * its credentials string is written and read back. They also check the message the sign-in view
 * model sets when fields are empty. Each test builds its objects directly and passes null where a
 * connection or view model takes a further dependency.
 */
using System;
using System.Linq;
using Garletor.MultiTrans.Integration.Core;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.MultiTrans.Integration.Core.Login.ViewModel;
using Garletor.MultiTrans.Integration.Core.Services.Providers;
using Xunit;

namespace Garletor.MultiTrans.Tests.IntegrationCore
{
    /// <summary>
    /// The shared core: remembered identities and the rules connections read addresses and
    /// credentials by.
    /// </summary>
    public class IntegrationCoreTests
    {
        [Fact]
        public void IdentityStoreGivesBackWhatWasStoredUnderItsKey()
        {
            var store = new EncryptedDisk<Identity>(new IdentityLocator("IntegrationCoreTestsIdentity").GetPath());
            // Clearing first means the store holds only the identity inserted below, which the
            // Single call relies on.
            store.ClearAll();

            // The password holds a semicolon, the character that separates fields in the
            // credentials string used by another test, and it must still come back intact.
            store.Insert(new Identity("https://localhost") { Credentials = new UserCredentials { UserName = "translator", Password = "p;w" } }, "localhost");
            // Read before the removal so the asserts see the stored copy. The identity's key is
            // its address, while "localhost" is only the key the store files it under.
            var identity = store.ReadAll().Single();
            store.Remove("localhost");

            Assert.Equal("https://localhost", identity.Key);
            Assert.Equal("p;w", identity.Credentials.Password);
            Assert.Empty(store.ReadAll());
        }

        [Fact]
        public void ServerAddressesBecomeHttpsUnlessTheyNameHttp()
        {
            var connection = new SessionConnection(null, ConnectionType.Translation);

            // A multitrans scheme and a bare host name both become https with a trailing slash.
            // Only an explicit http address keeps its scheme and port, and an empty address gives
            // null.
            Assert.Equal("https://server/", connection.GetUri("multitrans://server").AbsoluteUri);
            Assert.Equal("https://server/", connection.GetUri("server").AbsoluteUri);
            Assert.Equal("http://server:8085/", connection.GetUri("http://server:8085").AbsoluteUri);
            Assert.Null(connection.GetUri(""));
        }

        [Fact]
        public void CredentialsStringRoundTripsAndNeedsBothNameAndPassword()
        {
            var connection = new SessionConnection(null, ConnectionType.Translation)
            {
                Uri = new Uri("https://server"),
                Credentials = new UserCredentials { UserName = "translator", Password = "secret" }
            };

            // The string written from the Uri and Credentials above is read back into the host
            // name without its scheme, the user name and the password.
            var credentials = connection.GetCredentials(connection.CredentialsToString(), out var host);

            Assert.Equal("server", host);
            Assert.Equal("translator", credentials.UserName);
            Assert.Equal("secret", credentials.Password);
            // An empty password field gives null credentials rather than credentials with no
            // password.
            Assert.Null(connection.GetCredentials("host=server;userName=translator;password=", out _));
        }

        [Fact]
        public void SignInWithEmptyFieldsAsksToFillThemIn()
        {
            var viewModel = new LoginViewModel(new SessionConnection(null, ConnectionType.Workflow), null) { Username = "translator" };

            // Only Username is set, so the command runs with the password left empty.
            viewModel.SigninCommand.Execute(null);

            Assert.Equal(StringResources.FillInSignInDetails, viewModel.ValidationMessage);
        }
    }
}
