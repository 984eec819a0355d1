/*
 * Wraps one language and the decoded text of each term in it. The language code, flag image and
 * display name come straight from the mapped Language object.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using Garletor.Core.Globalization;
using Garletor.MultiTrans.Integration.Core.Interfaces;

namespace Garletor.MultiTrans.TerminologyProvider.ViewModel
{
    public class TermViewModel
    {
        private readonly Language _mappedLanguage;

        public string LanguageCode => _mappedLanguage.IsoAbbreviation;

        /// <summary>
        /// Filled in call order by AddTranslation. Duplicate texts are kept.
        /// </summary>
        public List<string> Translations { get; } = new List<string>();

        public TermViewModel(Language mappedLanguage)
        {
            _mappedLanguage = mappedLanguage;
        }

        public Image Flag => _mappedLanguage.Image;

        public string LanguageName => _mappedLanguage.DisplayName;

        internal void AddTranslation(IServerTerm term)
        {
            // Server text comes HTML-encoded and is decoded before display, so "&amp;" shows as
            // "&".
            Translations.Add(WebUtility.HtmlDecode(term.Text));
        }
    }
}
