using System.Runtime.InteropServices;

namespace BridaVel.Utilities.CSharp
{
    /// <summary>
    /// ComVisible exposes the members by position, so reordering or inserting changes the numeric
    /// values COM callers see.
    /// </summary>
    [ComVisible(true)]
    /// <summary>
    /// Defines the type of connection that should be used when crafting web service url.
    /// </summary>
    public enum ConnectionType
    {
        /// <summary>
        /// Tcp socket http
        /// </summary>
        TCP,
        /// <summary>
        /// Mono Http Pipe
        /// </summary>
        HTTP,
        /// <summary>
        /// Mono Http Pipe over SSL
        /// </summary>
        HTTPS,
        /// <summary>
        /// .NET Named Pipes
        /// </summary>
        PIPES,
        /// <summary>
        /// .NET Http Streaming
        /// </summary>
        StreamingHttp,
        /// <summary>
        /// .NET Http
        /// </summary>
        NetHttp,
        /// <summary>
        /// .NET Https
        /// </summary>
        NetHttps,
    }

    /// <summary>
    /// Returns resource data as strings; the exclude list is chosen by language ISO code.
    /// </summary>
    public interface IResourceProvider
    {
        string getExcludeList(string langIso);
        string getPlaceables();
        string[] getLXLanguages();
        string getTMMetadata();
    }

}
