/*
 * Builds the display model for one term group. A fixed language order is set first: the source
 * language, then project target languages sorted ordinally by ISO code, then non-project languages
 * sorted the same way. The group's terms are then grouped into one TermViewModel per language, in
 * that order. The source-language term supplies GroupId and the decoded SourceTranslation. If the
 * group has no source-language term, the problem is logged and DetailTranslations stays empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using NLog;
using Garletor.Core.Globalization;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.TerminologyProvider.Services;

namespace Garletor.MultiTrans.TerminologyProvider.ViewModel
{
    public class TermGroupViewModel
    {
        private readonly Language _sourceLanguage;
        private readonly Language[] _targetLanguages;
        private readonly Language[] _nonProjectLanguages;

        /// <summary>
        /// Stays null when the group has no term in the source language.
        /// </summary>
        private IServerTerm SourceTerm { get; set; }

        /// <summary>
        /// Sequence of language codes that sets the order of the DetailTranslations entries.
        /// </summary>
        private readonly List<string> _orderedLanguageCodes = new List<string>();

        public TermGroupViewModel(IServerTermGroup termGroup, Language sourceLanguage, Language[] targetLanguages, Language[] nonProjectLanguages)
        {
            DetailTranslations = new List<TermViewModel>();
            _sourceLanguage = sourceLanguage;
            _targetLanguages = targetLanguages;
            _nonProjectLanguages = nonProjectLanguages;
            // Must run before Initialize, because InitializeTermViewModels walks this order.
            BuildLanguageOrder();
            Initialize(termGroup);
        }

        /// <summary>
        /// Used by the termbase viewer, which matches it as a string against an entry's TermId.
        /// </summary>
        public int GroupId => SourceTerm.TermGroupId;

        public string SourceTranslation => WebUtility.HtmlDecode(SourceTerm.Text);

        public List<TermViewModel> DetailTranslations { get; }

        private void BuildLanguageOrder()
        {
            // always at top
            _orderedLanguageCodes.Add(_sourceLanguage.IsoAbbreviation);

            // let's sort remaining ones
            void sort(List<Language> list)
            {
                // Example: targets "fr", "de" are added as "de", "fr".
                list.Sort((lhs, rhs) => string.CompareOrdinal(lhs.IsoAbbreviation, rhs.IsoAbbreviation));
                list.ForEach(lang => _orderedLanguageCodes.Add(lang.IsoAbbreviation));
            }

            // ToList makes copies, so sorting never reorders the caller's arrays.
            sort(_targetLanguages.ToList());
            sort(_nonProjectLanguages.ToList());
        }

        private void Initialize(IServerTermGroup termGroup)
        {
            // The server language code must equal the ISO abbreviation exactly. If several terms
            // match, the first one is used.
            SourceTerm = termGroup.Terms.FirstOrDefault(t => t.Language.Code == _sourceLanguage.IsoAbbreviation);
            if (SourceTerm == null)
            {
                LogManager.GetCurrentClassLogger().Info("Fatal error: cannot locate term for source language '" + _sourceLanguage.IsoAbbreviation + "'");
                return;
            }

            InitializeTermViewModels(termGroup.Terms);
        }

        private void InitializeTermViewModels(List<IServerTerm> terms)
        {
            foreach(var code in _orderedLanguageCodes)
            {
                // Terms whose language code is not in the order list are never shown. Several
                // terms in the same language go into one view model, so two German terms become
                // one entry with two translations.
                var filteredTerms = terms.Where(t => t.Language.Code == code).ToList();
                if(filteredTerms.Any())
                {
                    var detailViewModel = new TermViewModel(FindLanguage(code));
                    filteredTerms.ForEach(t => detailViewModel.AddTranslation(t));
                    DetailTranslations.Add(detailViewModel);
                }
            }
        }

        /// <summary>
        /// Checks the source language first, then the targets, then the non-project languages.
        /// Every code passed in comes from the order list built from these same sources, so a match
        /// is found.
        /// </summary>
        private Language FindLanguage(string code)
        {
            if (code == _sourceLanguage.IsoAbbreviation)
            {
                return _sourceLanguage;
            }

            return _targetLanguages.FirstOrDefault(l => string.Equals(code, l.IsoAbbreviation))
                 ?? _nonProjectLanguages.FirstOrDefault(l => string.Equals(code, l.IsoAbbreviation));
        }
    }
}
