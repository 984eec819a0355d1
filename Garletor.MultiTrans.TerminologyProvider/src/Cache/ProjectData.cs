using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;
using Garletor.MultiTrans.TerminologyProvider.Model;

namespace Garletor.MultiTrans.TerminologyProvider.Cache
{
  /// <summary>
  /// Project data for one server address, built from the provider's project termbases and matched
  /// to the server's termbases. Instances are cached by the provider's absolute URI.
  /// </summary>
  public class ProjectData : IProjectData
  {
    private readonly IMultiTransTerminologyProvider _provider;

    public List<IMultiTransTermbase> Termbases { get; } = new List<IMultiTransTermbase>();

    public ProjectData(IMultiTransTerminologyProvider provider)
    {
      _provider = provider;

      // The project termbases is also known as the external termbases
      ProjectTermbases = _provider.ProjectTermbases;
      // An empty or null project termbase list leaves no default. FilterTermbases then reads its
      // Id and throws.
      DefaultProjectTermbase = ProjectTermbases == null || !ProjectTermbases.Any() ? null : ProjectTermbases[0];
    }
    /// <summary>
    /// False until FilterTermbases receives a non-empty server list, so a cached entry whose fetch
    /// returned nothing is rebuilt on the next Get.
    /// </summary>
    public bool CanRetrieveServerTermbases { get; private set; }

    /// <summary>
    /// Returns up-to-date project data
    /// </summary>
    /// <returns></returns>
    public IProjectData Get()
    {
      // Returns null when logged out. Callers must handle a null result.
      if (!_provider.Connection.IsLoggedIn)
      {
        // There are no termbases and there is no project, user needs to login to the server
        return null;
      }

      var projectData = _provider.ProjectDataCache.Get(_provider.Uri);
      // A cached entry that never reached the server is replaced by this instance, not reused.
      if (projectData == null || !projectData.CanRetrieveServerTermbases)
      {
        InitializeProjectData(_provider);
        // Stored under the absolute URI string so it matches the key Get(Uri) reads.
        _provider.ProjectDataCache.Set(_provider.Uri.AbsoluteUri, this);
        return this;
      }

      return projectData;
    }

    // Local/external termbase ids (projectTermbases) must be mapped to Server termbases
    public List<ProjectTermbase> ProjectTermbases { get; internal set; }
    public ProjectTermbase DefaultProjectTermbase { get; }
    public IMultiTransTermbase DefaultTermbase { get; private set; }
    public Language SourceLanguage { get; private set; }
    public Language[] TargetLanguages { get; private set; }

    /// <summary>
    /// Fills Termbases anew from the server list. Returns null on an empty server list, and throws
    /// on a null one.
    /// </summary>
    public List<IMultiTransTermbase> FilterTermbases(List<IServerTermbase> allServerTermbases)
    {
      if (!allServerTermbases.Any())
      {
        CanRetrieveServerTermbases = false;
        return null;
      }

      CanRetrieveServerTermbases = true;

      Termbases.Clear();
      foreach (var projectTermbase in ProjectTermbases)
      {
        // A project termbase with no server match still gets an entry, with a null server
        // termbase.
        var serverTermbase = allServerTermbases.FirstOrDefault(st => st.Id == projectTermbase.Id);
        Termbases.Add(new MultiTransTermbase(projectTermbase, serverTermbase));
      }

      // Picks the termbase whose project id equals the default's. The value stays null if none
      // matches.
      DefaultTermbase = Termbases.FirstOrDefault(mtt => mtt.ProjectTermbase.Id == DefaultProjectTermbase.Id);

      return Termbases;
    }

    public void SetProjectLanguages(Language sourceLanguage, Language[] targetLanguages)
    {
      SourceLanguage = sourceLanguage;
      TargetLanguages = targetLanguages;

      // Each code gets a trailing separator, e.g. "de, fr, ". A null target array throws here.
      var ts = string.Concat(targetLanguages.Select(l => l.IsoAbbreviation + ", "));
      NLog.LogManager.GetCurrentClassLogger().Info($" > ProjectData > SetProjectLanguages(source:{sourceLanguage.IsoAbbreviation}, targets:[{ts}])");
    }

    public IServerLanguage GetSourceLanguage(IMultiTransTermbase termbase)
    {
      // Matches on exact code equality. Returns null when the termbase has no server languages for
      // the source language, or none at all.
      var srcLangFromTb = termbase.ServerLanguages?.FirstOrDefault(lang => lang.Code == SourceLanguage.IsoAbbreviation);
      NLog.LogManager.GetCurrentClassLogger().Info($" > GetSourceLanguage for {termbase.Name}; retrieved '{srcLangFromTb?.Code ?? "<NULL>"}'");
      return srcLangFromTb;
    }

    private void InitializeProjectData(IMultiTransTerminologyProvider provider)
    {
      // Termbases are retrieved first. A missing assembly is logged and skipped, so languages are
      // still set.
      RetrieveTermbases(provider);

      SetLanguages(provider);
    }

    private void RetrieveTermbases(IMultiTransTerminologyProvider provider)
    {
      if (NLog.LogManager.GetCurrentClassLogger().IsInfoEnabled)
      {
        NLog.LogManager.GetCurrentClassLogger().Info($" > ProviderData > InitializeProjectData; default ProjectTermbase: {DefaultProjectTermbase?.Name}");
      }

      try
      {
        var allServerTermbases = provider.TerminologyService.GetTermbases(ProjectTermbases.Select(pt => pt.Id).ToArray());

        FilterTermbases(allServerTermbases);
      }
      catch (FileNotFoundException e)
      {
        NLog.LogManager.GetCurrentClassLogger().Error(e, $" ProviderData > Failed to load a DLL: {e.FileName}\n === Fusion Log:\n{e.FusionLog}");
        // Give up
      }
    }

    private void SetLanguages(IMultiTransTerminologyProvider provider)
    {
      // Languages are copied only when the provider has them. A provider without them leaves
      // this object's languages unset.
      if (provider.HasLanguages)
      {
        SetProjectLanguages(provider.SourceLanguage, provider.TargetLanguages);
      }
    }
  }
}
