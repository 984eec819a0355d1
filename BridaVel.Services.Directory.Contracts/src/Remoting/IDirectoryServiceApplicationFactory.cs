/*
 * Declares a factory that builds a BaseDirectoryApplication from a client URI.
 */
using System.Runtime.Remoting;

namespace BridaVel.Services.Directory.Contracts.Remoting
{
    public interface IDirectoryServiceApplicationFactory
    {
        BaseDirectoryApplication createApplication(string clientURI);
    }
}
