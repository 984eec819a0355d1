/*
 * Per-session access view: an admin flag, a user name and integer access values for paths,
 * optionally keyed by a cache id.
 */
namespace BridaVel.Services.TextBase.Security
{
    public interface ITextBaseSecurityEnvelope
    {      
        bool getAccess(string cachedId, out int value);

        int getPathAccess(string path);

        int getPathAccess(string path, string cacheId);

        bool isAdmin { get; }

        string UserName { get; set; }
    }
}
