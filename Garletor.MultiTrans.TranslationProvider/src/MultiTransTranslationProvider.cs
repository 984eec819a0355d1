using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Newtonsoft.Json;
using Garletor.Core.Settings;
using Garletor.Desktop.IntegrationApi;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.MultiTrans.Integration.Core;
using Garletor.MultiTrans.TranslationProvider.Model;
using Garletor.MultiTrans.TranslationProvider.Services;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.ProjectAutomation.Core;

namespace Garletor.MultiTrans.TranslationProvider
{
	public class MultiTransTranslationProvider : ITranslationProvider
	{
		/// <summary>
		/// The active project
		/// </summary>
		private readonly IProject _project;

		/// <summary>
		/// The TM choice while no project is open or selected; SerializeState hands it to the host.
		/// </summary>
		private readonly MultiTransTranslationProviderSettings _ownSettings = new MultiTransTranslationProviderSettings();

		private readonly string _translationProviderState;
		private ProviderStatusInfo _statusInfo;
		private MultiTransTranslationProviderLanguageDirection _languageDirectionProvider;

		public MultiTransTranslationProvider(
			Uri uri,
			ISessionConnection connection,
			string translationProviderState)
		{
			// Set on every construction, so the last provider created decides these shared
			// credentials; a null connection clears them.
			ApplicationInstance.TranslationCredentials = connection?.Credentials;

			SupportsConcordanceSearch = true;
			SupportsSourceConcordanceSearch = true;
			SupportsTargetConcordanceSearch = true;

			// The URI is reduced to scheme and host, so path, query and port of the incoming URI
			// are dropped.
			Uri = new Uri($"multitrans://{uri.Host}");

			Connection = connection;
			_translationProviderState = translationProviderState;

			// get the translation memories 
			var projectsController = ApplicationHost<GarletorTradosStudioApplication>.Application.GetController<ProjectsController>();
			// Falls back to the first selected project when none is open; if neither exists the
			// settings calls below use the provider's own settings.
			_project = projectsController.CurrentProject ?? projectsController.SelectedProjects.FirstOrDefault();

			// Reading the IDs and then saving them writes the JSON provider state into the project
			// the first time the settings group is missing.
			GetTranslationMemoryIds(out var teamServerIds, out var textBaseIds);

			SaveSettings(teamServerIds, textBaseIds);
		}

		public Uri Uri { get; }

		/// <summary>
		/// Retrieves the translation provider settings from the project or applies defaults.
		/// </summary>
		/// <returns></returns>
		public MultiTransTranslationProviderSettings GetSettings()
		{
			// The group is created with its defaults when the project does not yet hold it.
			return _project?
				.GetSettings()
				.GetSettingsGroup<MultiTransTranslationProviderSettings>() ?? _ownSettings;
		}

		/// <summary>
		/// Save translation provider options to the project settings bundle.
		/// </summary>
		/// <param name="teamServerIds"></param>
		/// <param name="textBaseIds"></param>
		public void SaveSettings(List<int> teamServerIds, List<int> textBaseIds)
		{
			var settingsBundle = _project?.GetSettings();

			var options = settingsBundle?.GetSettingsGroup<MultiTransTranslationProviderSettings>() ?? _ownSettings;

			options.TeamServers.Value = teamServerIds;
			options.TextBases.Value = textBaseIds;

			if (_project == null) return;

			// Only file-based projects are saved to disk here; other project types get the
			// in-memory update alone.
			_project.UpdateSettings(settingsBundle);

			// Save the project to make sure the settings are persisted when the project is closed.
			if (_project is FileBasedProject fileProject)
			{
				fileProject.Save();
			}
		}

		/// <summary>
		/// A connection to the resource provider.
		/// </summary>
		public ISessionConnection Connection { get; }

		public Identity Identity { get; set; }

		public ProviderStatusInfo StatusInfo
		{
			get
			{
				// Status is fetched lazily on first read and then cached until RefreshStatusInfo
				// or the setter replaces it.
				if (_statusInfo == null)
				{
					RefreshStatusInfo();
				}

				return _statusInfo;
			}

			set => _statusInfo = value;
		}

		public string Name => PluginResources.MultiTrans_TranslationProviderName;
		public bool SupportsTaggedInput => true;
		public bool SupportsSearchForTranslationUnits => true;
		public bool SupportsMultipleResults => true;
		public bool SupportsFilters => false;
		public bool SupportsPenalties => true;
		public bool SupportsStructureContext => false;
		public bool SupportsDocumentSearches => true;
		public bool SupportsUpdate => false;
		public bool SupportsPlaceables => false;
		public bool SupportsTranslation => true;
		public bool SupportsFuzzySearch => true;
		public bool SupportsConcordanceSearch { get; }
		public bool SupportsSourceConcordanceSearch { get; }
		public bool SupportsTargetConcordanceSearch { get; }
		public bool SupportsScoring => true;
		public bool SupportsWordCounts => true;
		public TranslationMethod TranslationMethod => TranslationMethod.MachineTranslation;
		public bool IsReadOnly => true;

		public bool SupportsLanguageDirection(LanguagePair languageDirection) => true;

		public ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
		{
			// Only the most recently requested language pair is cached; asking for a different
			// pair replaces it with a new instance.
			if (_languageDirectionProvider != null)
			{
				if (_languageDirectionProvider.SourceLanguage?.Name == languageDirection.SourceCulture.Name 
					&& _languageDirectionProvider.TargetLanguage?.Name == languageDirection.TargetCulture.Name)
				{
					return _languageDirectionProvider;
				}
			}

			var translationResultsService = new TranslationResultsService();
			_languageDirectionProvider = new MultiTransTranslationProviderLanguageDirection(this, languageDirection, translationResultsService);

			//Cache the language direction provider for reuse.
			return _languageDirectionProvider;
		}

		public string SerializeState()
		{
			// The state stored by the host is the project's TM choice, in the shape
			// GetDefaultOptions reads back, not the constructor's state string.
			var settings = GetSettings();
			return JsonConvert.SerializeObject(new TranslationProviderState { TextBaseIds = settings.TextBases.Value?.ToArray(), TeamServerIds = settings.TeamServers.Value?.ToArray() });
		}

		public void LoadState(string translationProviderState)
		{
		}

		public void RefreshStatusInfo()
		{
			_statusInfo = GetStatusInfo();
		}

		public TranslationProviderState GetDefaultOptions()
		{
			try
			{
				// A missing or malformed state string yields an empty TranslationProviderState
				// instead of an exception.
				if (!string.IsNullOrEmpty(_translationProviderState))
				{
					return JsonConvert.DeserializeObject<TranslationProviderState>(_translationProviderState);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}

			return new TranslationProviderState();
		}

		#region private implementation

		/// <summary>
		/// Determines whether the specified translation provider URI is supported.
		/// </summary>
		/// <param name="translationProviderUri"></param>
		/// <returns></returns>
		internal static bool SupportsUri(Uri translationProviderUri)
		{
			return translationProviderUri != null
				   && !string.IsNullOrEmpty(translationProviderUri.Host)
				   && string.Equals(translationProviderUri.Scheme, "multitrans", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Gets a <see cref="ProviderStatusInfo"/> instance for the current translation provider.
		/// </summary>
		/// <returns>A <see cref="ProviderStatusInfo"/> instance.</returns>
		protected ProviderStatusInfo GetStatusInfo()
		{
			// Passes no credentials and false, so the status check reuses the existing session.
			var isLoggedIn = Connection.EnsureLoggedIn(Uri, null, false);
			if (!isLoggedIn)
			{
				// Return a result indicating that the server is not reachable
				return new ProviderStatusInfo(
					false,
					PluginResources.TranslationProvider_User_Not_Logged_In);
			}

			// Return a result indicating that the server is reachable
			return new ProviderStatusInfo(
				true,
				PluginResources.TranslationProvider_StatusInfo_Available);
		}
	
		/// <summary>
		/// Get the translation memory details for the current provider.
		/// </summary>
		/// <param name="teamServerIds"></param>
		/// <param name="textBaseIds"></param>
		private void GetTranslationMemoryIds(out List<int> teamServerIds, out List<int> textBaseIds)
		{
			var bundle = _project?.GetSettings();

			// Checked before GetSettingsGroup, which may create the group and would make it look
			// present.
			var settingsExist = bundle?.ContainsSettingsGroup(nameof(MultiTransTranslationProviderSettings)) == true;

			var settings = bundle?.GetSettingsGroup<MultiTransTranslationProviderSettings>() ?? _ownSettings;

			teamServerIds = settings.TeamServers?.Value ?? new List<int>();

			textBaseIds = settings.TextBases?.Value ?? new List<int>();

			// The stored state is merged in only when the project never had these settings, so
			// project settings win once saved.
			if (!settingsExist)
			{
				var providerState = GetDefaultOptions();
				if (providerState?.TeamServerIds != null)
				{
					foreach (var teamServerId in providerState.TeamServerIds)
					{
						teamServerIds.Add(teamServerId);
					}
				}

				// providerState is never null here because GetDefaultOptions always returns an
				// object.
				if (providerState.TextBaseIds != null)
				{
					foreach (var textBaseId in providerState.TextBaseIds)
					{
						textBaseIds.Add(textBaseId);
					}
				}
			}
		}
		#endregion
	}
}
