/*
 * Provides the host's WinForms-side UI for MultiTrans providers: display info, the credential
 * prompt, the settings dialog for editing, and Browse, which logs in and creates a new provider.
 * Each operation gets a new session connection from GetConnection, backed by an encrypted identity
 * file. Credentials are stored under a URI made of the scheme and host only, so every path on one
 * server shares a credential. The URI and state from the last GetDisplayInfo or
 * GetCredentialsFromUser call are kept in properties, and Browse reuses them when it builds a
 * provider.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Interop;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectAutomation.Core;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.MultiTrans.Integration.Core.Services.Providers;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Translation;
using Garletor.MultiTrans.TranslationProvider.Model;
using Garletor.MultiTrans.TranslationProvider.View;
using Garletor.MultiTrans.TranslationProvider.ViewModel;
using Constants = Garletor.MultiTrans.Integration.Core.Constants;

namespace Garletor.MultiTrans.TranslationProvider
{
    [TranslationProviderWinFormsUi(Id = "MultiTransTranslationProviderWinFormsUi", Name = "MultiTransTranslationProviderWinFormsUi", Description = "MultiTrans Translation Provider WinForms UI")]
    public class MultiTransTranslationProviderWinFormsUi : ITranslationProviderWinFormsUI
    {
        #region Properties

        public string TypeName => PluginResources.MultiTrans_TranslationProviderName;

        public string TypeDescription => PluginResources.MultiTrans_TranslationProviderDescription;

        /// <summary>
        /// Set from the last GetDisplayInfo or GetCredentialsFromUser call, then passed unchanged
        /// into providers created by Browse.
        /// </summary>
        public string TranslationProviderState { get; private set; }

        public Uri TranslationProviderUri { get; private set; }

        public bool SupportsEditing => true;


        #endregion

        #region ITranslationProviderWinFormsUI members

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            return MultiTransTranslationProvider.SupportsUri(translationProviderUri);
        }

        public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState)
        {
            TranslationProviderUri = translationProviderUri;
            TranslationProviderState = translationProviderState;

            return new TranslationProviderDisplayInfo
            {
                Name = PluginResources.MultiTrans_TranslationProviderName,
                TooltipText = PluginResources.MultiTrans_TranslationProviderDescription + @" (" + translationProviderUri.Host + @")",
                SearchResultImage = new Bitmap(PluginResources.multiTrans_2, 18, 18),
                TranslationProviderIcon = PluginResources.icon
            };
        }

        public bool GetCredentialsFromUser(System.Windows.Forms.IWin32Window owner, Uri translationProviderUri, string translationProviderState,
            ITranslationProviderCredentialStore credentialStore)
        {
            TranslationProviderUri = translationProviderUri;
            TranslationProviderState = translationProviderState;

            var connection = GetConnection();
            var uriWithoutPath = new Uri("multitrans://" + translationProviderUri?.Host);

            var cred = credentialStore.GetCredential(uriWithoutPath);
            string error;
            // The stored credential string is turned back into session credentials; when no
            // credential exists, cred is null and null is passed on.
            var credentials = connection.GetCredentials(cred?.Credential, out error);

            var userHasLoggedIn = connection.EnsureLoggedIn(translationProviderUri, credentials, true);

            // The credential store is written only after a successful login, with the connection's
            // own serialized credentials.
            if (userHasLoggedIn)
            {
                AddOrUpdateCredential(credentialStore, uriWithoutPath, connection.CredentialsToString());
            }

            return userHasLoggedIn;
        }

        public bool Edit(System.Windows.Forms.IWin32Window owner,
            ITranslationProvider translationProvider,
            LanguagePair[] languagePairs,
            ITranslationProviderCredentialStore credentialStore)
        {
            // Any other provider type is refused by returning false; for a MultiTrans provider the
            // result is whether the settings dialog closed with true.
            var provider = translationProvider as MultiTransTranslationProvider;
            if (provider != null)
            {
                return OpenSettings(provider);
            }

            return false;
        }

        public ITranslationProvider[] Browse(System.Windows.Forms.IWin32Window owner,
            LanguagePair[] languagePairs,
            ITranslationProviderCredentialStore credentialStore)
        {
            var controller = Garletor.Desktop.IntegrationApi.ApplicationHost<Garletor.TranslationStudioAutomation.IntegrationApi.Internal.GarletorTradosStudioApplication>
                .Application.GetController<Garletor.TranslationStudioAutomation.IntegrationApi.ProjectsController>();
            // Uses the current project, or else the first selected one; with neither, no entry is
            // found and the settings dialog opens after login.
            var project = controller.CurrentProject ?? controller.SelectedProjects.FirstOrDefault();

            // The project is saved before its translation provider configuration is read.
            project?.Save();

            var tmConfig = project?.GetTranslationProviderConfiguration();
            // Matches any cascade entry whose main provider URI scheme contains "multitrans",
            // ignoring case.
            var entry = tmConfig?.Entries.FirstOrDefault(e => e.MainTranslationProvider?.Uri?.Scheme.IndexOf("multitrans", StringComparison.InvariantCultureIgnoreCase) >= 0);

            var sessionConnection = GetConnection();
            if (TranslationProviderUri == null)
            {
                TranslationProviderUri = new Uri("multitrans://");
            }

            // Logs in with no URI and no credentials; the server host is read back from the
            // connection afterwards.
            var userHasLoggedIn = sessionConnection.EnsureLoggedIn(null, null, true);
            if (userHasLoggedIn)
            {
                TranslationProviderUri = new Uri("multitrans://" + sessionConnection.Uri.Host);
                AddOrUpdateCredential(credentialStore, TranslationProviderUri, sessionConnection.CredentialsToString());
                // The new provider takes the state last recorded by this UI.
                var mtProvider = new MultiTransTranslationProvider(TranslationProviderUri, sessionConnection,
                    TranslationProviderState);

                // only open settings if there isn't one already for the project
                if (entry == null)
                {
                    // The dialog's result is ignored, so the provider is returned even if the
                    // dialog is cancelled.
                    OpenSettings(mtProvider);
                }

                return new ITranslationProvider[] { mtProvider };
            }
            // A failed login returns null instead of an empty array.
            return null;
        }

        private ISessionConnection GetConnection()
        {
            return new SessionConnection(new EncryptedDisk<Integration.Core.Identity.Identity>(new IdentityLocator("MultiTransTranslationProviderIdentityCredentials").GetPath()), Constants.ConnectionType.Translation);
        }

        private static void AddOrUpdateCredential(ITranslationProviderCredentialStore credentialStore, Uri uri, string credential)
        {
            // update credentials
            if (credentialStore.GetCredential(uri) != null)
            {
                credentialStore.RemoveCredential(uri);
            }
            credentialStore.AddCredential(uri, new TranslationProviderCredential(credential, false));
        }

        /// <summary>
        /// Returns a form named SettingsDialogForm as soon as one is found; otherwise it returns
        /// the last StudioWindowForm, or null if neither is open.
        /// </summary>
        private static System.Windows.Forms.Form GetParentForm()
        {
            System.Windows.Forms.Form studioWindowForm = null;
            foreach (Control ctrl in Application.OpenForms)
            {
                if (string.Compare(ctrl.Name, "SettingsDialogForm", StringComparison.InvariantCultureIgnoreCase) == 0)
                    return ctrl as System.Windows.Forms.Form;
                if (string.Compare(ctrl.Name, "StudioWindowForm", StringComparison.InvariantCultureIgnoreCase) == 0)
                    studioWindowForm = ctrl as System.Windows.Forms.Form;
            }

            return studioWindowForm;
        }

        private static bool OpenSettings(MultiTransTranslationProvider provider)
        {
            var view = new OptionsView();
            // Makes the WPF dialog owned by the WinForms parent; with no parent the handle is
            // IntPtr.Zero and the dialog has no owner.
            var windowInteropHelper = new WindowInteropHelper(view)
            {
                Owner = GetParentForm()?.Handle ?? IntPtr.Zero
            };

            view.DataContext = new OptionsViewModel(view, provider);

            var result = view.ShowDialog();
            // ShowDialog returns a nullable bool, so only an explicit true counts, and false or
            // null both give false.
            return result == true;


        }
        #endregion


        /// <summary>
        /// Scans the factory extensions for this plugin's ID and returns the provider of the first
        /// matching factory that is a MultiTrans provider, or null if none is.
        /// </summary>
        private static MultiTransTranslationProvider GetProvider()
        {
            var extensionPoint =
                PluginManager.DefaultPluginRegistry.GetExtensionPoint<
                    TranslationProviderFactoryAttribute>();
            if (extensionPoint == null)
                return null;

            foreach (var currentExtension in extensionPoint.Extensions)
            {
                if (currentExtension?.Plugin?.Id?.Id != @"Garletor.MultiTrans.TranslationProvider")
                    continue;
                var factory = (MultiTransTranslationProviderFactory)currentExtension.CreateInstance();
                var provider = factory?.TranslationProvider as MultiTransTranslationProvider;
                if (provider != null)
                {
                    return provider;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first cascade entry whose main provider host equals the provider's host,
        /// ignoring case, or null if there is none.
        /// </summary>
        private static TranslationProviderCascadeEntry GetCascadeEntry(TranslationProviderConfiguration tmConfig, ITranslationProvider provider)
        {
            // find cascade based on service uri
            foreach (var entry in tmConfig.Entries)
            {
                if (string.Compare(entry.MainTranslationProvider.Uri.Host, provider.Uri.Host, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return entry;
                }

            }

            return null;
        }




    }
}
