/*
 * Builds the MultiTrans terminology provider for multitrans URIs once a session login succeeds.
 * The constructor opens a session connection over an encrypted on-disk identity cache and fetches
 * the Studio projects controller. CreateTerminologyProvider checks the URI and stops early if the
 * project's MultiTrans termbase is disabled. It then resolves credentials, seeds the identity
 * cache through InheritCredentials, logs in, and wires a data cache, mapper and terminology
 * service into the provider. The last provider it creates is kept in a field and exposed by the
 * TerminologyProvider property.
 */
using System;
using System.Linq;
using System.Windows;
using NLog;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology;
using Garletor.MultiTrans.TerminologyProvider.Cache;
using Garletor.MultiTrans.TerminologyProvider.Services;
using Garletor.MultiTrans.TerminologyProvider.ViewModel;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using Color = System.Drawing.Color;
using Image = System.Drawing.Image;

namespace Garletor.MultiTrans.TerminologyProvider
{
    #region TerminologyProviderFactory

    [TerminologyProviderFactory(Id = "MultiTransTerminologyProvider", 
        Name = "MultiTrans Terminology Provider", 
        Description = "MultiTrans Terminology Provider")]
    public class MultiTransTerminologyProviderFactory : ITerminologyProviderFactory
    {
        private readonly ITerminologySettingsSerializer _terminologySettingsSerializer;
        private readonly ProjectsController _projectsController;
        private readonly ISessionConnection _connection;
        /// <summary>
        /// Set only by CreateTerminologyProvider, so it stays null until a call gets past login; an
        /// early null return leaves the previous provider in place.
        /// </summary>
        private ITerminologyProvider _terminologyProvider;

        public MultiTransTerminologyProviderFactory()
        {
            // This cache name matches the one InheritCredentials reads and writes, so identities
            // seeded there land in the same encrypted file this connection was built over.
            var identityCache = new EncryptedDisk<Identity>(new IdentityLocator("MultiTransTerminologyProviderIdentityCredentials").GetPath());
            _connection = new SessionConnection(identityCache, ConnectionType.Terminology);
            _terminologySettingsSerializer = new TerminologySettingsSerializer();
            _projectsController = GarletorTradosStudio.Application.GetController<ProjectsController>();
        }

        public ITerminologyProvider TerminologyProvider => _terminologyProvider;

        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri) => SupportsUri(terminologyProviderUri);

        /// <summary>
        /// The provider's URIs are the multitrans:// ones; the UIs answer with the same test.
        /// </summary>
        internal static bool SupportsUri(Uri terminologyProviderUri)
        {
            // A null URI gives false, and the scheme test ignores case, so MULTITRANS also passes.
            return terminologyProviderUri != null && string.Equals(terminologyProviderUri.Scheme, "multitrans", StringComparison.OrdinalIgnoreCase);
        }

        public ITerminologyProvider CreateTerminologyProvider(Uri terminologyProviderUri, ITerminologyProviderCredentialStore credentialStore)
        {
            if (!SupportsTerminologyProviderUri(terminologyProviderUri))
            {
                // should not happen if code is used correctly  
                throw new Exception("Not valid URI for this provider");
            }

            // Falls back to the first selected project when none is current; if both are absent,
            // the termbase check is skipped and the languages stay null.
            var project = _projectsController.CurrentProject ?? _projectsController.SelectedProjects.FirstOrDefault();
            var termConfig = project?.GetTermbaseConfiguration();
            // The first termbase whose name contains MultiTrans in any case counts; only an entry
            // that exists and is disabled stops creation, while a missing entry lets it go on.
            var termbase = termConfig?.Termbases?.FirstOrDefault(a => !string.IsNullOrEmpty(a.Name) && a.Name.IndexOf("MultiTrans", StringComparison.InvariantCultureIgnoreCase) >= 0);
            if (termbase != null && !termbase.Enabled)
            {
                return null;
            }

            // The credential key is the scheme plus the host only, the same key Browse in the
            // WinForms UI writes, so a port or path in the provider URI does not change the
            // lookup.
            Uri uri = new Uri("multitrans://" + terminologyProviderUri?.Host);
            var credential = credentialStore.GetCredential(uri);

            // When GetCredentials returns null, the credentials the application was started with
            // are used instead; the out value is discarded.
            var credentials = _connection.GetCredentials(credential?.CredentialString, out var _) ?? ApplicationInstance.WorkflowCredentials;
            // Runs before EnsureLoggedIn so the identity cache can be seeded from other sources
            // first; it returns at once when a session already exists.
            InheritCredentials(terminologyProviderUri);
            if (!_connection.EnsureLoggedIn(terminologyProviderUri, credentials, true))
            {
                return null;
            }

            Garletor.Core.Globalization.Language sourceLanguage = null;
            Garletor.Core.Globalization.Language[] targetLanguages = null;
            if (project != null)
            {
                sourceLanguage = project.GetProjectInfo().SourceLanguage;
                targetLanguages = project.GetProjectInfo().TargetLanguages;
            }

            ProjectDataCache projectDataCache = new ProjectDataCache(_connection);

            // Get access to the service(s)
            var resourceProvider = new TerminologyResourceProvider();
            var terminologyMapper = new MultiTransTerminologyMapper(resourceProvider);
            var terminologyService = new TerminologyService(_connection, terminologyMapper);

            _terminologyProvider = new MultiTransTerminologyProvider(projectDataCache, terminologyProviderUri, _terminologySettingsSerializer, terminologyService, project, sourceLanguage, targetLanguages);
            return _terminologyProvider;
        }

        private void InheritCredentials(Uri uri)
        {
            if (_connection.IsLoggedIn && _connection.ClientSession != null)
            {
                return;
            }

                // An identity whose key ends with this URI's host means nothing needs seeding; the
                // out parameter is this provider's store, reused for the writes below.
                if (GetIdentity("MultiTransTerminologyProviderIdentityCredentials", uri, out var identityCache) == null)
                {
                    // we don't have cached credentials from a previous session
                    // so try the following ...
                    if (!string.IsNullOrEmpty(ApplicationInstance.WorkflowCredentials?.UserName))
                    {
                        // 1) do we have some from when this application was loaded/run?
                        UpdateIdentityCache(uri, ApplicationInstance.WorkflowCredentials, identityCache);
                    }
                    else
                    {
                        // 2) are there any other identities saved for other providers - eg. translation provider?
                        Identity identity = GetIdentity("MultiTransIdentityCredentials", null, out var _);
                        if (identity != null)
                        {
                            UpdateIdentityCache(uri, identity.Credentials, identityCache);
                        }

                        // Both other stores are consulted, and UpdateIdentityCache replaces the
                        // entry for the host each time, so when both hold an identity the
                        // translation provider's credentials are the ones left.
                        Identity identity2 = GetIdentity("MultiTransTranslationProviderIdentityCredentials", null, out _);
                        if (identity2 != null)
                        {
                            UpdateIdentityCache(uri, identity2.Credentials, identityCache);
                        }
                    }
                }

        }

        /// <summary>
        /// Copies the user name and password into a new Identity whose address comes from
        /// GetValidUri, then stores it under the URI's DNS-safe host after dropping any entry
        /// already there.
        /// </summary>
        private static void UpdateIdentityCache(Uri uri, ICredentials credentials, IEncryptedDisk<Identity> identityCache)
        {
            Identity identity = new Identity(GetValidUri(uri))
            {
                Credentials = new UserCredentials
                {
                    UserName = credentials.UserName,
                    Password = credentials.Password
                }
            };
            identityCache.Remove(uri.DnsSafeHost);
            identityCache.Insert(identity, uri.DnsSafeHost);
        }

        private static string GetValidUri(Uri uri)
        {
            return (!uri.Scheme.StartsWith("multitrans", StringComparison.InvariantCultureIgnoreCase)) ? (uri.Scheme + "://" + uri.Host) : ("https://" + uri.Host);
        }

        /// <summary>
        /// Each call opens the named store afresh and reads every entry. With a host, it returns
        /// the first entry whose key ends with that host; otherwise it returns the first entry of
        /// any key. It returns null when nothing matches.
        /// </summary>
        private static Identity GetIdentity(string cacheName, Uri uri, out EncryptedDisk<Identity> identityCache)
        {
            IdentityLocator identityLocator = new IdentityLocator(cacheName);
            identityCache = new EncryptedDisk<Identity>(identityLocator.GetPath());
            var identities = identityCache.ReadAll();
            // grab the target one if we have a credential for it ...
            if (!string.IsNullOrEmpty(uri?.Host))
            {
                return identities.FirstOrDefault(a => a.Key.EndsWith(uri.Host));
            }
            // otherwise - just return the first one we find
            return identities.FirstOrDefault();
        }
    }

    #endregion
}
