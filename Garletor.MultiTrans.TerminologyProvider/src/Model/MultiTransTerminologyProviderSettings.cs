/*
 * Exposes the termbase list of a settings group, read under the "Termbases" key each time
 * Termbases is accessed.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;

namespace Garletor.MultiTrans.TerminologyProvider.Model
{
  public class MultiTransTerminologyProviderSettings : SettingsGroup
  {
    public Setting<List<ProjectTermbase>> Termbases => GetSetting<List<ProjectTermbase>>(TermbasesId);

    public const string TermbasesId = "Termbases";
  }
}
