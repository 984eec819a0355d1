using System;
using MultiTrans.SearchAPI;
using MultiTrans.Server;
using Xunit;

namespace Garletor.MultiTrans.Tests.Server
{
    /// <summary>
    /// Test classes that need the MultiTrans server stand-in take [Collection(ServerCollection.Name)]
    /// and a ServerFixture constructor argument; the server then runs once, in-process, for all of
    /// them. It binds port 443 and the REST port, so the standalone server command must not run
    /// at the same time.
    /// </summary>
    [CollectionDefinition(Name)]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
        public const string Name = "server";
    }

    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// Server address as the client takes it (HTTPS, no port); a user and password of data.json.
        /// </summary>
        public const string Host = "localhost";
        public const string User = "translator";
        public const string Password = "Translate#1";

        public ServerFixture()
        {
            Server = new MultiTransServer();
            Server.Start();
        }

        public MultiTransServer Server { get; }

        /// <summary>
        /// Base address of the workflow REST API, e.g. "http://localhost:8085/".
        /// </summary>
        public string RestAddress => Server.RestAddress;

        public ClientSession SignIn()
        {
            var result = ClientSession.Connect(Host, true, User, Password);
            if (!result.Succeeded)
            {
                throw new InvalidOperationException($"Sign-in failed with error code {result.ErrorCode}.");
            }
            return result.Session;
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }
}
