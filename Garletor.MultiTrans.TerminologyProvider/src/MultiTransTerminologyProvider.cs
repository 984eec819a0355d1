/*
 * Terminology provider that connects the host's term lookup to a remote termbase service session.
 * The constructor stores the service, its connection, the project and the languages, publishes the
 * connection's credentials to ApplicationInstance, and then runs InitializeService.
 * InitializeService settles the project termbase list and writes it back to the project settings.
 * It also reduces the URI to scheme and host, clears the cache for it, and narrows the client
 * session to those termbases. Search and SearchAndMarkup empty and refill Terms on every call.
 * GetEntry looks entries up in that list, so it only finds entries from the latest search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;
using Garletor.MultiTrans.TerminologyProvider.Cache;
using Garletor.MultiTrans.TerminologyProvider.Model;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Core.Settings;
using Garletor.Core.Globalization;
using NLog;
using MultiTrans.SearchAPI.SearchResources;

using Language = Garletor.Core.Globalization.Language;

namespace Garletor.MultiTrans.TerminologyProvider
{
    public class MultiTransTerminologyProvider : AbstractTerminologyProvider, ITerminologyMarkupProvider, IMultiTransTerminologyProvider
    {
        public sealed override Uri Uri
        {
            get
            {
                if (_uri == null)
                {
                    _uri = new Uri("multitrans://");
                }
                return _uri;
            }
        }

        private readonly IProject _project;

        private IProjectData _projectData;
        private readonly ITerminologySettingsSerializer _serializer;
        private Uri _uri;


        /// <summary>
        /// Every field is assigned before InitializeService, because it reads _project,
        /// _serializer, _uri, Connection and the languages.
        /// </summary>
        public MultiTransTerminologyProvider(IProjectDataCache projectDataCache, Uri uri, ITerminologySettingsSerializer serializer, 
											 ITerminologyService terminologyService, IProject project, Language sourceLanguage, Language[] targetLanguages)
        {

            ApplicationInstance.TerminologyCredentials = terminologyService?.Connection?.Credentials;
            Connection = terminologyService?.Connection;
            ProjectDataCache = projectDataCache;
            TerminologyService = terminologyService;
            SourceLanguage = sourceLanguage;
            TargetLanguages = targetLanguages;
            _project = project;
            _uri = uri;
            _serializer = serializer;
	        InitializeService();

        }

        public ITerminologyService TerminologyService { get; }

        public void InitializeService()
        {
	        // Precedence is the project's settings group, then termbases serialized in the URI,
	        // then an empty list; for example, a project without the settings group but with
	        // termbases in the URI uses the URI's list.
	        ProjectTermbases = GetProjectTermbases() ?? _serializer.RetrieveSettingFromUri(_uri) ??
	                           new List<ProjectTermbase>();
	        // The resolved list is written back so the project settings hold it even when it came
	        // from the URI.
	        SaveSettings(ProjectTermbases);
	        // Only the host is kept, so any path or query on the incoming URI is dropped from Uri
	        // and from the cache key below.
	        _uri = new Uri("multitrans://" + _uri?.Host);
	        // The cache is cleared for the normalized URI before a new ProjectData is created
	        // below.
	        ProjectDataCache.Clear(_uri);
	        Terms = new List<ITermbaseEntry>();

	        if (Connection.ClientSession != null)
	        {
		        // Only the first target language is set here; each search call sets the languages
		        // again.
		        if (TargetLanguages.Length > 0)
					TerminologyService.SetLanguages(SourceLanguage.CultureInfo, TargetLanguages[0].CultureInfo);

		        List<TermBase> termbases = Connection.ClientSession.GetTermBases();
		        // With no configured project termbases, SetTermbases is skipped and the session
		        // keeps its own termbase selection; otherwise only server termbases whose Id
		        // matches a project termbase are used.
		        if (ProjectTermbases != null && ProjectTermbases.Count > 0)
			        Connection.ClientSession.SetTermbases(
				        termbases.Where(st => ProjectTermbases.Exists(a => a.Id == st.Id)));

		        Connection.ClientSession.TermBaseSubsegmentMinLength = 1;
		        Connection.ClientSession.Options.termBase.searchTags = Common.AllTags;
	        }

			// Created last, because it receives this provider after ProjectTermbases and Terms
			// have been set.
			_projectData = new ProjectData(this);
        }

        private List<ProjectTermbase> GetProjectTermbases()
        {
	        var settings = _project?.GetSettings();
	        // Returns null when there is no project, no settings bundle or no settings group,
	        // which lets InitializeService fall back to the URI.
	        return settings != null && settings.ContainsSettingsGroup("MultiTransTerminologyProviderSettings")
			   ? settings.GetSettingsGroup<MultiTransTerminologyProviderSettings>().Termbases.Value : null;
        }

        public MultiTransTerminologyProviderSettings GetSettings()
        {
			ISettingsBundle settings = _project?.GetSettings();
	        // Unlike GetProjectTermbases, this does not check ContainsSettingsGroup first.
	        return settings?.GetSettingsGroup<MultiTransTerminologyProviderSettings>();
		}

        public void SaveSettings(List<ProjectTermbase> termbases)
        {
            // The property is updated even without a project, so the in-memory list always matches
            // the last call.
            ProjectTermbases = termbases;
	        
            if (_project == null) return;

            var settings = _project.GetSettings();
            settings.GetSettingsGroup<MultiTransTerminologyProviderSettings>().Termbases.Value = termbases;
            _project.UpdateSettings(settings);
 
            // Only file-based projects are saved to disk here; other project types get
            // UpdateSettings only.
            if (_project is FileBasedProject fileBasedProject)
			{
				fileBasedProject.Save();
			}
        }

        public List<ProjectTermbase> ProjectTermbases { get; private set; }
        public Language SourceLanguage { get; }
        public Language[] TargetLanguages { get; }

        public bool HasLanguages => SourceLanguage != null && TargetLanguages != null;

        public ISessionConnection Connection { get; }
        public IProjectDataCache ProjectDataCache { get; }

        public List<ITermbaseEntry> Terms { get; set; }
        public string DefaultTermbaseName => _projectData?.DefaultTermbase?.Name;
        public override string Name => PluginResources.MultiTrans_TerminologyProviderName;

        public override string Description => PluginResources.MultiTrans_TerminologyProviderDescription;

        /// <summary>
        /// Rebuilt on every read: one mandatory descriptive field per project termbase, labelled
        /// with its Id.
        /// </summary>
        public override IDefinition Definition => new Definition(GetDescriptiveFields(ProjectTermbases), GetDefinitionLanguages());

        public override IEntry GetEntry(int id, IEnumerable<ILanguage> languages)
        {
	        // A linear search over the latest search results; the languages are not used, and the
	        // result is null when the id was not returned by the last search.
	        return Terms.FirstOrDefault(termEntry => termEntry.Id == id);
        }

        public override IEntry GetEntry(int id)
        {
	        return Terms.FirstOrDefault(termEntry => termEntry.Id == id);

        }

        public override IList<ILanguage> GetLanguages()
        {
	        try
	        {
		        return GetDefinitionLanguages().Cast<ILanguage>().ToList();
	        }
	        catch { }

	        return null;
        }

        public override IList<ISearchResult> Search(string text, ILanguage source, ILanguage target, int maxResultsCount, SearchMode mode,
													bool targetRequired)
        {
	        // Terms is cleared before the input checks, so even a call with empty text leaves
	        // GetEntry finding nothing.
	        Terms.Clear();
			if (string.IsNullOrEmpty(text) || source == null || target == null) return null;
	        // The languages are set on each call, because the source and target can differ from
	        // one call to the next.
	        TerminologyService.SetLanguages(source.Locale, target.Locale);


	        var resultTermBaseEntries = TerminologyService.SearchTerminologies(text);
	        
	        Terms.AddRange(resultTermBaseEntries);
	        return TerminologyService.TerminologyMapper.MapToSearchResults(resultTermBaseEntries, ProjectTermbases);
        }

        public IList<ISearchMarkupResult> SearchAndMarkup(string text, ILanguage source, ILanguage target, int maxResultsCount, SearchMode mode, bool targetRequired)
        {
	        Terms.Clear();
	        if (string.IsNullOrEmpty(text) || source == null || target == null) return null;
	        
	        TerminologyService.SetLanguages(source.Locale, target.Locale);
	        

			// Like Search, but it uses the service's markup search and maps the results to markup
			// results.
			var resultTermBaseEntries = TerminologyService.SearchTerminologyMarkupResults(text);

	        Terms.AddRange(resultTermBaseEntries);

	        return TerminologyService.TerminologyMapper.MapToSearchMarkupResults(resultTermBaseEntries, ProjectTermbases);
        }

        public IEnumerable<IDefinitionLanguage> GetDefinitionLanguages()
        {
            return TerminologyService.GetDefinitionLanguages(ProjectTermbases);
        }

        internal IProjectData Data => _projectData.Get();
        
        private static IEnumerable<IDescriptiveField> GetDescriptiveFields(IEnumerable<ProjectTermbase> projectTermbases)
        {
	        // The label is the text of the termbase Id, the same form that JumpToTerm in the
	        // viewer compares against.
	        return projectTermbases.Select(termbase => new DescriptiveField { Label = termbase.Id.ToString(), Mandatory = true});
        }
    }
}
