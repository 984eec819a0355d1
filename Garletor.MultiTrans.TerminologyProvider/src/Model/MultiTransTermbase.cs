/*
 * Pairs a project termbase with its matching server termbase, which may be null when the server
 * had none with that Id.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;

namespace Garletor.MultiTrans.TerminologyProvider.Model
{
  /// <summary>
  /// MultiTransTermbase is A combination of a GARLETOR Termbase and a MultiTrans Termbase
  /// </summary>
  public class MultiTransTermbase : IMultiTransTermbase
  {
    public List<IServerTermGroup> Terms { get; set; } = new List<IServerTermGroup>();

    public MultiTransTermbase(ProjectTermbase projectTermbase, IServerTermbase serverTermbase)
    {
      ProjectTermbase = projectTermbase;
      ServerTermbase = serverTermbase;
      // With no server termbase, ServerLanguages is null, so callers must handle that case.
      ServerLanguages = ServerTermbase?.Languages ?? null;
    }
    public ProjectTermbase ProjectTermbase { get; }
    public IServerTermbase ServerTermbase { get; }
    public List<IServerLanguage> ServerLanguages { get; }
    public string Name => ProjectTermbase.Name;
    /// <summary>
    /// Counts as loaded only once a server termbase is matched and at least one term group has been
    /// added to Terms.
    /// </summary>
    public bool IsFullyLoaded => ServerTermbase != null && Terms.Any();
  }
}
