/*
 * Feeds a termbase viewer. SetTermbase turns each of the termbase's term groups into a
 * TermGroupViewModel, after working out which server languages are neither the project's source
 * nor a target and converting those to Language objects. JumpToTerm switches termbase when the
 * given one has a different project-termbase id. It then selects the group whose GroupId matches
 * the entry's TermId, or the first group when no entry is given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Garletor.Core.Globalization;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.TerminologyProvider.Services;

namespace Garletor.MultiTrans.TerminologyProvider.ViewModel
{
    public class TermbaseViewerViewModel : INotifyPropertyChanged
    {
        private readonly Language _sourceLanguage;
        private readonly Language[] _targetLanguages;
        private IMultiTransTermbase _termbase;
        /// <summary>
        /// Rebuilt on every SetTermbase call and shared with every TermGroupViewModel built from
        /// it.
        /// </summary>
        private Language[] _nonProjectLanguages;
        private TermGroupViewModel _selectedTerm;

        public TermbaseViewerViewModel(IMultiTransTermbase termbase, Language sourceLanguage, Language[] targetLanguages)
        {
            _sourceLanguage = sourceLanguage;
            _targetLanguages = targetLanguages;
            SetTermbase(termbase);
        }

        public string TermbaseName => TerminologyResourceProvider.GetTermbaseDisplayName(_termbase?.ProjectTermbase?.Name);

        /// <summary>
        /// When a termbase has null Terms, SetTermbase returns before this is assigned, so the
        /// property keeps its earlier value, which is null on the first call.
        /// </summary>
        public List<TermGroupViewModel> SourceTerms { get; private set; }

        public TermGroupViewModel SelectedTerm
        {
            get { return _selectedTerm; }
            // There is no equality check, so assigning the same group still raises
            // PropertyChanged.
            set
            {
                _selectedTerm = value;
                OnPropertyChanged();
            }
        }

        public void JumpToTerm(ITermbaseEntry termbaseEntry, IMultiTransTermbase parentTermbase)
        {
            if (parentTermbase == null)
            {
                return;
            }

            // Termbases are compared by project-termbase id, so another object with the same id
            // does not trigger a rebuild.
            if(parentTermbase.ProjectTermbase.Id != _termbase.ProjectTermbase.Id)
            {
                SetTermbase(parentTermbase);
            }

            if (termbaseEntry == null)
            {
                // Gives null when there are no groups.
                SelectedTerm = SourceTerms?.FirstOrDefault();
            }
            else
            {
                // GroupId is turned into a string and compared with TermId, so group 42 matches
                // TermId "42". If nothing matches, SelectedTerm becomes null.
                SelectedTerm = SourceTerms?.FirstOrDefault(tgvm => string.Equals(tgvm.GroupId.ToString(), termbaseEntry.TermId, StringComparison.InvariantCulture));
            }
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged

        private void SetTermbase(IMultiTransTermbase termbase)
        {
            _termbase = termbase;
            if (termbase.Terms == null)
            {
                return;
            }

            var nonProjectServerLanguages = new List<IServerLanguage>();
            if (termbase.ServerLanguages != null)
            {
                // A server language is dropped if its code equals the source or any target ISO
                // abbreviation. For example, source "en" with targets "de" and "fr" leaves only
                // "it" from server languages "en", "de" and "it".
                nonProjectServerLanguages = (from l in termbase.ServerLanguages
                                             where l.Code != _sourceLanguage.IsoAbbreviation && _targetLanguages.All(tl => tl.IsoAbbreviation != l.Code)
                                             select l).ToList();
            }

            var nonProjectStudioLanguages = new List<Language>();
            foreach (var lang in nonProjectServerLanguages)
            {
                try
                {
                    // Codes that Language cannot represent are logged and skipped. Their terms
                    // then never appear, because those codes never enter a group's language order.
                    var language = new Language(lang.Code);
                    nonProjectStudioLanguages.Add(language);
                }
                catch (UnsupportedLanguageException)
                {
                    NLog.LogManager.GetCurrentClassLogger().Info("Termbase Viewer skipped language with code '" + lang.Code + "' - could not construct Studio language object");
                }
            }

            SourceTerms = new List<TermGroupViewModel>();
            // Assigned before the loop because every group's constructor reads it.
            _nonProjectLanguages = nonProjectStudioLanguages.ToArray();
            foreach (var tg in termbase.Terms)
            {
                var model = new TermGroupViewModel(tg, _sourceLanguage, _targetLanguages, _nonProjectLanguages);
                SourceTerms.Add(model);
            }
        }
    }
}
