using System;
using System.Linq;
using NLog;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using Garletor.Desktop.IntegrationApi;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTrans.Integration.Core.Services.Providers;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.TranslationStudioAutomation.IntegrationApi;

namespace Garletor.MultiTrans.TranslationProvider
{
	/// <summary>
	/// The Id is the value that appears in the provider URI.
	/// </summary>
	[TranslationProviderFactory(
		Id = "MultiTransTranslationProviderFactory",  // this is the id that will be used in the tm uri
		Name = "MultiTransTranslationProviderFactory",
		Description = "MultiTrans Translation Provider")]
	public class MultiTransTranslationProviderFactory : ITranslationProviderFactory
	{
		private readonly ISessionConnection _connection;
		private readonly ProjectsController _projectsController;
		private ITranslationProvider _translationProvider;

		public MultiTransTranslationProviderFactory()
		{
			var studioApplication = ApplicationHost<GarletorTradosStudioApplication>.Application;
			_projectsController = studioApplication.GetController<ProjectsController>();

			// Identities for this provider are kept in their own encrypted file, separate from the
			// other tools' caches.
			var identityCache = new EncryptedDisk<Identity>(new IdentityLocator("MultiTransTranslationProviderIdentityCredentials").GetPath());

			_connection = new SessionConnection(identityCache, ConnectionType.Translation);
		}

		public ITranslationProvider TranslationProvider => _translationProvider;

		public ITranslationProvider CreateTranslationProvider(
			Uri translationProviderUri,
			string translationProviderState,
			ITranslationProviderCredentialStore credentialStore)
		{
			if (!SupportsTranslationProviderUri(translationProviderUri))
			{
				throw new Exception("Not valid URI for this provider");
			}

			var project = _projectsController.CurrentProject ?? _projectsController.SelectedProjects.FirstOrDefault();

			// If the project's cascade holds a disabled multitrans entry, no provider is created
			// and the host receives null.
			if (project?.GetTranslationProviderConfiguration()
					   ?.Entries.FirstOrDefault(a => a.MainTranslationProvider?.Uri?.Scheme
														.IndexOf("multitrans",
																 StringComparison.InvariantCultureIgnoreCase)
													 >= 0) is { } translationProviderCascadeEntry
				&& !translationProviderCascadeEntry.MainTranslationProvider.Enabled)
			{
				return null;
			}
			
			Uri clean = new Uri($"multitrans://{translationProviderUri?.Host}");

			// Return the stored credentials or use the workflow ones. 
			var stored = GetCredentials(credentialStore, clean) ?? ApplicationInstance.WorkflowCredentials;

			translationProviderUri = InheritCredentials(translationProviderUri);

			// After a successful login the store entry is replaced with the session's current
			// credentials, so later creations reuse them.
			if (_connection.EnsureLoggedIn(translationProviderUri, stored, true))
			{
				AddOrUpdateCredential(credentialStore, clean, _connection.CredentialsToString());

				_translationProvider = new MultiTransTranslationProvider(translationProviderUri, _connection, translationProviderState);

				return _translationProvider;
			}
			else
			{
				// A failed login throws instead of returning null, so the host reports an
				// authentication failure for this URI.
				throw new TranslationProviderAuthenticationException(
					string.Format(
						PluginResources.MultiTrans_AuthenticationException,
						translationProviderUri));
			}
		}

		public bool SupportsTranslationProviderUri(Uri translationProviderUri)
		{
			// Unlike SupportsUri, an empty host is accepted here.
			return !string.IsNullOrEmpty(translationProviderUri.ToString())
				   && string.Equals(translationProviderUri.Scheme,
									"multitrans",
									StringComparison.OrdinalIgnoreCase);
		}

		public TranslationProviderInfo GetTranslationProviderInfo(
			Uri translationProviderUri,
			string translationProviderState)
		{
			// return an informative object when asked but don't try to see if the provider is there - this should only "GetStatusInfo" - not
			// initiate a new connection !

			return new TranslationProviderInfo
			{
				Name = PluginResources.MultiTrans_TranslationProviderName,
				TranslationMethod = TranslationMethod.MachineTranslation
			};
		}

		#region private implementation 

		// Inherit already logged in credentials or TS credentials if possible
		private Uri InheritCredentials(Uri uri)
		{
			// With a live session the existing login is kept and no cache is touched.
			if (_connection.IsLoggedIn && _connection.ClientSession != null)
			{
				return uri;
			}

			EncryptedDisk<Identity> identityCache;
			var identity = GetIdentity("MultiTransTranslationProviderIdentityCredentials", uri, out identityCache);

			// the uri doesn't matter as the returned identity from the cache will be used
			if (identity != null && string.IsNullOrEmpty(uri?.Host))
			{
				// A cached identity with a host-less URI swaps in https plus the identity's key as
				// the host.
				return new Uri($"https://{identity.Key}");
			}


			// When nothing is cached for this host, each source found below overwrites the
			// previous one, so the terminology tool's login wins if present, then the other
			// tool's, then the workflow credentials.
			if (identity == null)
			{
				// Set the credentials from the active GARLETOR Trados credentials
				if (!string.IsNullOrEmpty(ApplicationInstance.WorkflowCredentials?.UserName))
				{
					UpdateIdentityCache(uri, ApplicationInstance.WorkflowCredentials, identityCache);
				}

				// One of the TP logins are used as a fallback

				var workflowIdentity = GetIdentity(
					"MultiTransIdentityCredentials",
					null,
					out var identityCacheSearch);

				if (workflowIdentity != null)
				{
					UpdateIdentityCache(uri, workflowIdentity.Credentials, identityCache);
				}

				var terminologyIdentity = GetIdentity(
					"MultiTransTerminologyProviderIdentityCredentials",
					null,
					out identityCacheSearch);

				if (terminologyIdentity != null)
				{
					UpdateIdentityCache(uri, terminologyIdentity.Credentials, identityCache);
				}
			}

			return uri;
		}


		private static void AddOrUpdateCredential(
			ITranslationProviderCredentialStore credentialStore,
			Uri uri,
			string credential)
		{
			// The old entry is removed first so the store keeps only one credential for the URI.
			if (credentialStore.GetCredential(uri) != null)
			{
				// since we're not sure last credential put into the store is valid (user might have logged in to other pairs) - always re-add
				credentialStore.RemoveCredential(uri);
			}

			credentialStore.AddCredential(uri, new TranslationProviderCredential(credential, false));
		}

		private static void UpdateIdentityCache(Uri uri, ICredentials credentials, IEncryptedDisk<Identity> identityCache)
		{
			// update the relevant identities
			var identity = new Identity(GetValidUri(uri))
			{
				Credentials = new UserCredentials()
				{
					UserName = credentials.UserName,
					Password = credentials.Password
				}
			};

			// Remove before Insert keeps exactly one identity per host name.
			identityCache.Remove(uri.DnsSafeHost);

			identityCache.Insert(identity, uri.DnsSafeHost);
		}

		/// <summary>
		/// The LP is sensitive to an <code>https://</code> prefix only..
		/// </summary>
		/// <param name="uri"></param>
		/// <returns></returns>
		private static string GetValidUri(Uri uri)
		{
			if (!uri.Scheme.StartsWith("multitrans", StringComparison.InvariantCultureIgnoreCase))
			{
				return uri.Scheme + "://" + uri.Host;
			}

			return "https://" + uri.Host;
		}

		private static Identity GetIdentity(
			string cacheName,
			Uri uri,
			out EncryptedDisk<Identity> identityCache)
		{
			// the uri doesn't matter as the returned identity from the cache will be used
			var identityLocator = new IdentityLocator(cacheName);

			identityCache = new EncryptedDisk<Identity>(identityLocator.GetPath());

			var items = identityCache.ReadAll();

			if (!string.IsNullOrEmpty(uri?.Host))
			{
				// Matching uses EndsWith on the key, so a key for a longer host ending in this
				// host name can match too; with no host the first cached identity is taken.
				return items.FirstOrDefault(a => a.Key.EndsWith(uri.Host));
			}

			return items.FirstOrDefault();
		}

		private ICredentials GetCredentials(ITranslationProviderCredentialStore credentialStore, Uri uri)
		{
			var translationProviderCredential = credentialStore.GetCredential(uri);
			// A null stored credential is passed through to the connection's parser; the out value
			// is discarded.
			return _connection.GetCredentials(translationProviderCredential?.Credential, out _);
		}

		private static IConnection GetWorkflowConnection()
		{
			// first, get the extension point for IViewPart ...
			var translationViewPartExtensionPoint = PluginManager.DefaultPluginRegistry.GetExtensionPoint<ViewAttribute>();

			if (translationViewPartExtensionPoint != null && translationViewPartExtensionPoint.Extensions != null)
			{
				// ... and get its list of extensions
				foreach (var extension in translationViewPartExtensionPoint.Extensions)
				{
					// find our extension for the Project Info part...
					if (extension?.Plugin?.Id?.Id != "Garletor.MultiTrans.Integration")
					{
						continue;
					}

					// .. create an instance of it in order to get hold of an instance of our project info part...
					var viewController = (IViewController)extension.CreateInstance();
					if (viewController != null)
					{
						return viewController.Connection;
					}
				}
			}

			return null;
		}
		#endregion
	}
}
