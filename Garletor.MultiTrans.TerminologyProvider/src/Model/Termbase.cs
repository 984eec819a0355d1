/*
 * Bindable UI models for a termbase and its languages; setters that change what is shown raise
 * PropertyChanged so views refresh.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace Garletor.MultiTrans.TerminologyProvider.Model
{
  public class Termbase : INotifyPropertyChanged
  {
    private bool _selected;

    public int Id { get; set; }
    public string Name { get; set; }

    #region UI Stuff
    public List<TermbaseLanguage> Languages { get; set; }
    public global::MultiTrans.SearchAPI.SearchResources.TermBase MultiTransTermBase { get; set; }
    public string LanguagesText
    {
      get
      {
        // Joins codes with comma-space separators, so en and de give "en, de"; a null Languages
        // list yields an empty string.
        string str = string.Empty;
        if (Languages != null)
          foreach (var l in Languages)
            str += (string.IsNullOrEmpty(str) ? string.Empty : ", ") + l.Code;

        return str;
      }
    }

    public bool Selected
    {
      get
      {
        return _selected;
      }
      set
      {
        _selected = value;
        // CallerMemberName supplies "Selected" as the property name.
        OnPropertyChanged();
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
    {
      // Does nothing when no handler is attached.
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion
  }

  /// <summary>
  ///简化的Termbase语言用于UI
  /// </summary>
  public class TermbaseLanguage : INotifyPropertyChanged
  {
    private string _code;
    public int Id { get; set; }

    public string Code
    {
      get
      {
        return _code;
      }
      set
      {
        _code = value;
        OnPropertyChanged();
        // CultureInfo is derived from the code, so its change is announced too.
        OnPropertyChanged(nameof(CultureInfo));
      }
    }

    public System.Globalization.CultureInfo CultureInfo
    {
      get
      {
        try
        {
          // An empty code, or one that CultureInfo rejects by throwing, yields null; a new
          // CultureInfo is built on each read.
          if (!string.IsNullOrEmpty(_code))
          {
            return new System.Globalization.CultureInfo(_code);
          }
        }
        catch
        {
        }
        return null;
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
