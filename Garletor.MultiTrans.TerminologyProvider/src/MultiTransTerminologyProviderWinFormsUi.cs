/*
 * Lets the user add a MultiTrans terminology provider and edit its settings from Studio's WinForms
 * UI. Browse logs in through a new session connection and stores the session credentials under a
 * multitrans URI with the server host. It then builds the provider from the same parts the factory
 * uses, and opens the options window at once when the current project has no MultiTrans termbase.
 * Browse and Edit show the same WPF options dialog, owned by the settings dialog or the Studio
 * main window when one is open.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Interop;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology;
using Garletor.MultiTrans.TerminologyProvider.Cache;
using Garletor.MultiTrans.TerminologyProvider.Services;
using Garletor.MultiTrans.TerminologyProvider.View;
using Garletor.MultiTrans.TerminologyProvider.ViewModel;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using Color = System.Drawing.Color;

namespace Garletor.MultiTrans.TerminologyProvider
{
    #region TerminologyProviderWinFormsUI

    /// <summary>
    /// This class is required so that we can configure a terminology
    /// provider in WS - and also launch the options window.
    /// </summary>
    [TerminologyProviderWinFormsUI]
    public class MultiTransTerminologyProviderWinFormsUi : ITerminologyProviderWinFormsUI
    {
        public bool SupportsTerminologyProviderUri(Uri terminologyProviderUri)
        {
            return MultiTransTerminologyProviderFactory.SupportsUri(terminologyProviderUri);
        }

        /// <summary>
        /// Kept between Browse calls on this instance; a bare multitrans placeholder is set on
        /// first use, and the server host replaces it only after a successful login.
        /// </summary>
        public Uri TerminologyProviderUri { get; private set; }

        public ITerminologyProvider[] Browse(System.Windows.Forms.IWin32Window owner, ITerminologyProviderCredentialStore credentialStore)
        {
            var projectsController = GarletorTradosStudio.Application.GetController<ProjectsController>();
            var project = projectsController.CurrentProject ?? projectsController.SelectedProjects.FirstOrDefault();
            project?.Save();

            var termConfig = project?.GetTermbaseConfiguration();
            // Uses the same name match as the factory; here it only decides whether the options
            // window opens straight away.
            var termbase = termConfig?.Termbases?.FirstOrDefault(a => !string.IsNullOrEmpty(a.Name) && a.Name.IndexOf("MultiTrans", StringComparison.InvariantCultureIgnoreCase) >= 0);

            var connection = GetConnection();
            if (TerminologyProviderUri == null)
            {
                TerminologyProviderUri = new Uri("multitrans://");
            }

            // No URI or credentials are passed, so the host is taken from the connection after
            // login; a failed login makes Browse return null.
            if (connection.EnsureLoggedIn(null, null, true))
            {
                TerminologyProviderUri = new Uri("multitrans://" + connection.Uri.Host);
                // This key matches the one the factory rebuilds from the provider URI's host, so
                // CreateTerminologyProvider later finds this credential in the store.
                credentialStore.AddOrUpdateCredential(TerminologyProviderUri, new TerminologyProviderCredential(connection.CredentialsToString(), false));

                Garletor.Core.Globalization.Language[] targetLanguages = null;
                Garletor.Core.Globalization.Language sourceLanguage = null;
                if (project != null)
                {
                    sourceLanguage = project.GetProjectInfo().SourceLanguage;
                    targetLanguages = project.GetProjectInfo().TargetLanguages;
                }

                var projectDataCache = new ProjectDataCache(connection);
                var terminologyMapper = new MultiTransTerminologyMapper(new TerminologyResourceProvider());
                var terminologyService = new TerminologyService(connection, terminologyMapper);
                var settingsSerializer = new TerminologySettingsSerializer();
                var provider = new MultiTransTerminologyProvider(projectDataCache, TerminologyProviderUri, settingsSerializer, terminologyService, project, sourceLanguage, targetLanguages);

                // When the project has no MultiTrans termbase, or there is no project, the
                // settings window is shown before the provider is returned, and its result is
                // ignored.
                if (termbase == null)
                {
                    OpenSettings(provider);
                }

                return new ITerminologyProvider[] { provider };
            }

            return null;
        }

        private ISessionConnection GetConnection()
        {
            // Uses the same cache name as the factory, so both work on one encrypted identity
            // file.
            var identityCache = new EncryptedDisk<Integration.Core.Identity.Identity>(new IdentityLocator("MultiTransTerminologyProviderIdentityCredentials").GetPath());
            return new SessionConnection(identityCache, ConnectionType.Terminology);
        }

        public bool Edit(System.Windows.Forms.IWin32Window owner, ITerminologyProvider terminologyProvider)
        {
            MultiTransTerminologyProvider provider;
            // Providers of any other type cannot be edited here and give false.
            if ((provider = terminologyProvider as MultiTransTerminologyProvider) != null)
            {
                return OpenSettings(provider);
            }

            return false;
        }

        public TerminologyProviderDisplayInfo GetDisplayInfo(Uri terminologyProviderUri)
        {
            return new TerminologyProviderDisplayInfo
            {
                Name = "MultiTrans",
                TooltipText = "MultiTrans",
                SearchResultIcon = PluginResources.Icon,
                TerminologyProviderIcon = PluginResources.Icon
            };
        }

        public string TypeName => PluginResources.MultiTrans_TerminologyProviderName;

        public string TypeDescription => PluginResources.MultiTrans_TerminologyProviderDescription;

        public bool SupportsEditing => true;

        /// <summary>
        /// Walks every open form and returns a settings dialog as soon as one is found; otherwise
        /// it returns the last Studio main window seen, or null when neither is open.
        /// </summary>
        private static Form GetParentForm()
        {
            Form controlWindow = null;
            foreach (Control openForm in System.Windows.Forms.Application.OpenForms)
            {
                if (string.Compare(openForm.Name, "SettingsDialogForm", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return openForm as Form;
                }

                if (string.Compare(openForm.Name, "StudioWindowForm", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    controlWindow = openForm as Form;
                }
            }

            return controlWindow;
        }

        private static bool OpenSettings(MultiTransTerminologyProvider provider)
        {
            OptionsView optionsWindow = new OptionsView();
            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(optionsWindow);
            // GetParentForm can return null, and then the window has no owner.
            windowInteropHelper.Owner = GetParentForm()?.Handle ?? IntPtr.Zero;
            optionsWindow.DataContext = new OptionsViewModel(optionsWindow, provider);
            // ShowDialog blocks until the window closes; a null result counts as false, so only an
            // explicit true result returns true.
            bool? dialogResult = optionsWindow.ShowDialog();
            if (!dialogResult.HasValue)
            {
                return false;
            }

            return dialogResult.Value;

        }
    }

    #endregion
}
