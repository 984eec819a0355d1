/*
 * Builds the folder path for an identity cache: the roaming application-data folder, then
 * Garletor\Platform\Identity, then the app domain's friendly name, then the cache name.
 */
using System;
using System.IO;

namespace Garletor.MultiTrans.Integration.Core.Identity
{
    public class IdentityLocator
    {
        private const string Delimiter = ": ";
        private readonly string _cacheName;

        public IdentityLocator(string cacheName)
        {
            _cacheName = cacheName;
        }

        public string GetPath()
        {
            var domain = AppDomain.CurrentDomain.FriendlyName;
            // When the friendly name contains ": ", everything up to and including it is removed
            // (index + 2 skips both characters), so "Domain: App.exe" becomes "App.exe".
            var delimiterIndex = domain.IndexOf(Delimiter, StringComparison.Ordinal);
            if (delimiterIndex != -1)
            {
                domain = domain.Remove(0, delimiterIndex + 2);
            }
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Garletor\\Platform\\Identity", domain, _cacheName);
        }
    }
}
