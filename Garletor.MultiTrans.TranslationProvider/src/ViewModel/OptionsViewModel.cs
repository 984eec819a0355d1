/*
 * Shows one tickable row for each TM the server session lists, pre-ticked from the provider's
 * saved settings. It keeps the select-all box and the status line in step with the ticks through
 * each row's PropertyChanged event. Save maps the ticks back to the session's TM objects, stores
 * them as settings, makes them the session's active TMs and closes the window with a true result.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using MultiTrans.SearchAPI.SearchResources;
using Garletor.MultiTrans.Integration.Core.Commands;
using Garletor.MultiTrans.TranslationProvider.Model;

namespace Garletor.MultiTrans.TranslationProvider.ViewModel
{
    /// <summary>
    /// Lists the server TMs for the options window and turns the user's ticks into saved project
    /// settings plus the server session's active TMs.
    /// </summary>
    public class OptionsViewModel : INotifyPropertyChanged
    {
        #region Fields

        private readonly Window _window;
        private readonly MultiTransTranslationProvider _provider;
        private readonly List<TM> _tms;
        private ICommand _saveCommand;
        private ICommand _selectAllCommand;
        private bool _selectAll;

        #endregion Fields

        #region Constructors

        public OptionsViewModel(Window window, MultiTransTranslationProvider provider)
        {
            _window = window;
            _provider = provider;
            // The list is fetched once. The rows and Save both resolve ids against it, so TMs
            // added on the server while the window is open are not seen.
            _tms = _provider.Connection.ClientSession.GetTMs();
            TranslationMemories = new ObservableCollection<TranslationMemory>(GetTranslationMemories());
            foreach (var tm in TranslationMemories)
            {
                tm.PropertyChanged += Tm_PropertyChanged;
            }

            UpdateCheckedAllState();
        }

        #endregion Constructors

        #region Properties

        public ICommand SelectAllCommand => _selectAllCommand ??
                                            (_selectAllCommand = new RelayCommand(SelectAllTranslationMemories));

        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new RelayCommand(Save));

        public ObservableCollection<TranslationMemory> TranslationMemories { get; }

        public bool SelectAll
        {
            get { return _selectAll; }
            set
            {
                if (Equals(value, _selectAll))
                {
                    return;
                }

                _selectAll = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This is recomputed on every read, so changes to it are raised by name. For example, 2
        /// ticked out of 5 fills the resource format with 2 and 5.
        /// </summary>
        public string StatusMessage =>
            string.Format(PluginResources.Message_Selected_0_of_1_memories, TranslationMemories.Count(a => a.Selected), TranslationMemories.Count);

        #endregion Properties

        #region Methods

        private void UpdateCheckedAllState()
        {
            // An empty list gives false, even though All on no items is true. For example, 3 rows
            // with 2 ticked also gives false.
            SelectAll = TranslationMemories.Count > 0 && TranslationMemories.All(a => a.Selected);

            OnPropertyChanged("StatusMessage");
        }

        private void SelectAllTranslationMemories(object parameter)
        {
            // Pushes the box's current value onto every row. Row changes that raise Selected
            // recompute SelectAll, which comes out the same, so it does not flip back.
            var value = SelectAll;

            foreach (var tm in TranslationMemories)
            {
                tm.Selected = value;
            }

            OnPropertyChanged("StatusMessage");
        }

        private void Save(object parameter)
        {
            var selectedIds = TranslationMemories.Where(a => a.Selected).Select(a => a.Id).ToList();
            // Ticked rows are mapped back by Id to the session's own TM objects. SetTMs and the
            // Memory/TextBase checks need those objects, not the rows.
            var tms = _tms.Where(tm => selectedIds.Contains(tm.Id)).ToList();

            // Team server memories and text bases are kept apart, as ClientSession.SetTMs splits
            // them.
            _provider.SaveSettings(tms.Where(tm => tm is Memory).Select(tm => tm.Id).ToList(),
                tms.Where(tm => tm is TextBase).Select(tm => tm.Id).ToList());
            // The settings are stored before the session changes. The window closes with a true
            // result only if neither call throws.
            _provider.Connection.ClientSession.SetTMs(tms);
            _window.DialogResult = true;
            _window.Close();
        }

        private List<TranslationMemory> GetTranslationMemories()
        {
            var settings = _provider.GetSettings();

            // A TM is ticked when its id is in the saved list for its kind: Memory ids are checked
            // against TeamServers, all others against TextBases. A list never saved (null Value)
            // ticks nothing. The session is asked for languages once per TM.
            return _tms.Select(tm => new TranslationMemory
            {
                Id = tm.Id,
                Name = tm.Name,
                Path = tm.Path,
                Languages = _provider.Connection.ClientSession.GetTMLanguages(tm)
                    .Select(lang => new TranslationMemoryLanguage { Id = lang.LanguageCode, Code = lang.IsoCode })
                    .ToList(),
                Selected = (tm is Memory ? settings.TeamServers : settings.TextBases).Value?.Contains(tm.Id) == true
            }).ToList();
        }

        private void Tm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Selected affects the select-all box and the count; other row changes are
            // ignored.
            if (e.PropertyName == "Selected")
            {
                UpdateCheckedAllState();
            }
        }

        #endregion Methods

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged
    }
}
