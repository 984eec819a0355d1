/*
 * Models translation memories and their languages as bindable objects that raise PropertyChanged
 * when a memory's selection or a language's code changes. A TranslationMemory holds a list of
 * TranslationMemoryLanguage entries and joins their codes into one display string. Each language
 * builds its CultureInfo from its code on every read, so a code change also announces a
 * CultureInfo change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.MultiTrans.TranslationProvider.Model
{
    public class TranslationMemory : INotifyPropertyChanged
    {
        private bool _selected;

        public int Id { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }

        public List<TranslationMemoryLanguage> Languages { get; set; }

        public string LanguagesText
        {
            get
            {
                var text = string.Empty;
                // A null Languages list yields an empty string rather than throwing.
                if (Languages != null)
                {
                    foreach (var language in Languages)
                    {
                        // The separator is added only once text is non-empty, so codes "en" and
                        // "de" give "en, de" with no leading comma.
                        text += (string.IsNullOrEmpty(text) ? string.Empty : ", ") + language.Code;
                    }
                }
                return text;
            }
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // Raised on every assignment, even when the value is unchanged.
                OnPropertyChanged("Selected");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class TranslationMemoryLanguage : INotifyPropertyChanged
    {
        private string _code;

        public int Id { get; set; }

        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                OnPropertyChanged("Code");
                // CultureInfo has no field of its own and is derived from _code, so bindings to it
                // must be told to re-read as well.
                OnPropertyChanged("CultureInfo");
            }
        }

        public System.Globalization.CultureInfo CultureInfo
        {
            get
            {
                // Yields null instead of throwing when the code is null or empty or when the
                // CultureInfo constructor rejects it.
                try
                {
                    if (!string.IsNullOrEmpty(_code))
                    {
                        // A new CultureInfo instance is built on each read.
                        return new System.Globalization.CultureInfo(_code);
                    }
                }
                catch { }
                return null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
