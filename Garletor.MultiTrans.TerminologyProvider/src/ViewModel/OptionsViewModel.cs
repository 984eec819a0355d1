/*
 * Backs a dialog for choosing which server termbases a project uses. The constructor loads the
 * termbases from the provider's connection and marks each one selected if its id is in the
 * provider's saved settings. The Termbases setter subscribes to every item's PropertyChanged, so
 * toggling one item's Selected flag recalculates SelectAll and refreshes StatusMessage.
 * SelectAllCommand copies the SelectAll value onto every item. SaveCommand writes the selected
 * termbases both to the provider settings and to the client session, then closes the window with a
 * true dialog result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using MultiTrans.SearchAPI.SearchResources;
using MultiTrans.SearchAPI.TermBases;
using NLog;
using Garletor.MultiTrans.Integration.Core.Commands;
using Garletor.MultiTrans.TerminologyProvider.Model;

namespace Garletor.MultiTrans.TerminologyProvider.ViewModel
{
    public class OptionsViewModel : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Owning dialog, which Save closes after setting DialogResult to true.
        /// </summary>
        private readonly Window _window;
        /// <summary>
        /// Supplies the connection (login state and client session) and the saved settings, which
        /// IsSelected reads and Save writes.
        /// </summary>
        private readonly MultiTransTerminologyProvider _provider;
        private ObservableCollection<Termbase> _termbases;
        private Termbase _selectedItem;
        private IList _selectedItems;
        private ICommand _saveCommand;
        private ICommand _resetCommand;
        private ICommand _selectAllCommand;
        /// <summary>
        /// Tracks whether every loaded termbase is selected, and holds the bound checkbox value
        /// that SelectAllTermbases reads.
        /// </summary>
        private bool _selectAll;

        #endregion Fields

        #region Constructors

        public OptionsViewModel(Window window, MultiTransTerminologyProvider provider)
        {
            _window = window;
            _provider = provider;
            // GetTermbases returns an empty list when not logged in, so the window opens with
            // nothing to select.
            Termbases = new ObservableCollection<Termbase>(GetTermbases());
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Each command is created on first access and cached, so every binding gets the same
        /// instance.
        /// </summary>
        public ICommand SelectAllCommand => _selectAllCommand ??
                                            (_selectAllCommand = new RelayCommand(SelectAllTermbases));

        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new RelayCommand(Save));


        public ICommand ResetCommand => _resetCommand ?? (_resetCommand = new RelayCommand(Reset));


        public ObservableCollection<Termbase> Termbases
        {
            get { return _termbases; }
            set
            {
                // Equals on the collections compares references, so assigning the same collection
                // does nothing and keeps the existing handlers.
                if (Equals(value, _termbases))
                {
                    return;
                }

                // Handlers are detached from the old items so discarded termbases can no longer
                // trigger UpdateCheckedAllState on this view model.
                if (_termbases != null)
                {
                    foreach (var tb in _termbases)
                    {
                        tb.PropertyChanged -= Tb_PropertyChanged;                        
                    }
                }

                _termbases = value;

                if (_termbases != null)
                {
                    foreach (var tb in _termbases)
                    {
                        tb.PropertyChanged += Tb_PropertyChanged;
                    }
                }

                OnPropertyChanged();
                UpdateCheckedAllState();
            }
        }

        public Termbase SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (Equals(value, _selectedItem))
                {
                    return;
                }


                _selectedItem = value;
                UpdateCheckedAllState();
                OnPropertyChanged();
            }
        }

        public bool SelectAll
        {
            get { return _selectAll; }
            set
            {
                // PropertyChanged is raised only on a real change, because UpdateCheckedAllState
                // assigns this property after every item toggle.
                if (Equals(value, _selectAll))
                {
                    return;
                }

                _selectAll = value;

                OnPropertyChanged();
            }
        }

        public IList SelectedItems
        {
            // Created as an empty List<Termbase> on first read, and again after null is assigned,
            // so bindings never receive null.
            get { return _selectedItems ?? (_selectedItems = new List<Termbase>()); }
            set
            {
                _selectedItems = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Computed on every read with no backing field, so UpdateCheckedAllState and
        /// SelectAllTermbases raise its change by name. For example, 5 termbases with 2 selected
        /// format the message with (2, 5).
        /// </summary>
        public string StatusMessage
        {
            get
            {
                var count = Termbases.Count;
                var selected = Termbases.Where(a => a.Selected).Count();
                return $"{string.Format(PluginResources.Message_Selected_0_of_1_termbases, selected, count)}";
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// SelectAll becomes true only when no item is unselected. For example, 3 items with 1
        /// unselected give false, and an empty list gives false rather than a vacuous true.
        /// </summary>
        private void UpdateCheckedAllState()
        {
            if (Termbases.Count > 0)
            {
                SelectAll = Termbases.Count(a => !a.Selected) <= 0;
            }
            else
            {
                SelectAll = false;
            }

            OnPropertyChanged("StatusMessage");
        }

        /// <summary>
        /// SelectAll has already been updated by the checkbox binding, so its current value is
        /// pushed onto every item and the checkbox drives the items.
        /// </summary>
        private void SelectAllTermbases(object parameter)
        {
            var value = SelectAll;

            foreach (var termbase in Termbases)
            {
                termbase.Selected = value;
            }

            OnPropertyChanged("StatusMessage");
        }

        private void Save(object parameter)
        {
            var projectTermbases = new List<Integration.Core.Services.Providers.Terminology.Settings.ProjectTermbase>();
            var tbs = new List<TermBase>();

            // Only selected termbases are saved, and every saved entry is marked read-only.
            foreach (var termbase in _termbases)
            {
                if (termbase.Selected)
                {
                    var langCodes = new List<string>();
                    foreach (var lang in termbase.Languages)
                    {
                        // Language codes are deduplicated, so two languages that share code "en"
                        // produce one "en" entry.
                        if (!langCodes.Contains(lang.Code))
                        {
                            langCodes.Add(lang.Code);
                        }
                    }

                    tbs.Add(termbase.MultiTransTermBase);
                    projectTermbases.Add(new Integration.Core.Services.Providers.Terminology.Settings.ProjectTermbase
                    {
                        Id = termbase.Id,
                        Name = termbase.Name,
                        IsReadonly = true,
                        Languages = langCodes
                    });
                }
            }

            // Settings are persisted before the session's termbase list is replaced, and the
            // window is closed only after both steps.
            _provider.SaveSettings(projectTermbases);
            _provider.Connection.ClientSession.SetTermbases(tbs);
            _window.DialogResult = true;
            _window.Close();
        }

        private void Reset(object parameter)
        {
        }

        /// <summary>
        /// Languages are fetched separately for each termbase. If one fetch fails, that failure is
        /// logged and only that termbase is left out of the list.
        /// </summary>
        private List<Termbase> GetTermbases()
        {
            if (!_provider.Connection.IsLoggedIn)
            {
                return new List<Termbase>();
            }

            var loadedTermbases = new List<Termbase>();
            var enumTermbases = _provider.Connection.ClientSession.GetTermBases();
            foreach (TermBase tb in enumTermbases)
            {
                try
                {
                    var termBaseLanguages = _provider.Connection.ClientSession.GetTermBaseLanguages(tb);

                    var languages = new List<TermbaseLanguage>();
                    foreach (TermBaseLanguage lang in termBaseLanguages.Languages)
                    {
                        languages.Add(new TermbaseLanguage
                        {
                            Id = lang.LanguageId,
                            Code = lang.IsoCode
                        });
                    }
                    loadedTermbases.Add(new Termbase
                    {
                        Id = tb.Id,
                        Name = tb.Name,
                        Languages = languages,
                        MultiTransTermBase = tb,
                        Selected = IsSelected(tb.Id)
                    });
                }
                catch (Exception e)
                {
                    LogManager.GetCurrentClassLogger().Info($"Error loading termbase id:{tb.Id}, name:{tb.Name}; Exception:{e.Message}");
                }
            }

            return loadedTermbases;

        }


        /// <summary>
        /// Called once per loaded termbase and reads the settings each time. It returns false when
        /// there are no settings or no termbase list, and otherwise checks whether the id is in the
        /// list.
        /// </summary>
        private bool IsSelected(int id)
        {
            var settings = _provider.GetSettings();
            if (settings == null)
            {
                return false;
            }

            if (settings.Termbases != null)
            {
                return settings.Termbases.Value.Exists(a => a.Id == id);
            }

            return false;
        }

        /// <summary>
        /// Only changes to Selected affect the all-selected state and the status text, so other
        /// property changes are ignored.
        /// </summary>
        private void Tb_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Selected")
            {
                UpdateCheckedAllState();
            }
        }

        #endregion Methods

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name. Computed properties such as
        /// StatusMessage pass their name explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged
    }
}
