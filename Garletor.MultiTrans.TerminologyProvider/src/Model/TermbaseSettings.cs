namespace Garletor.MultiTrans.TerminologyProvider.Model
{
  /// <summary>
  /// 打开Termbases需要的设置
  /// </summary>
  public class TermbaseSettings
  {
    /// <summary>
    /// Every string starts empty and every number at 0, so an unset value is never null.
    /// </summary>
    public TermbaseSettings()
    {
      Path = string.Empty;
      Layout = 0;
      InputModel = string.Empty;
      FilterHighlight = false;
      Filter = 0;
      TargetLanguage = string.Empty;
      SourceLanguage = string.Empty;
      IsOpen = false;
      IsCustom = false;
      Local = false;
    }

    public string Path { get; set; }
    public int Layout { get; set; }
    public string InputModel { get; set; }
    public bool FilterHighlight { get; set; }
    public int Filter { get; set; }
    public string TargetLanguage { get; set; }
    public string SourceLanguage { get; set; }
    public bool IsOpen { get; set; }
    public bool IsCustom { get; set; }

    // Local gui setting — this means the termbases were settings were configured using the non-Trados UI
    public bool Local { get; set; }
  }
}
