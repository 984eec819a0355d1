/*
 * Holds serializable term-base data: term bases, their languages, terms, term groups and pages of
 * terms. At construction, term groups and term pages copy the terms they are given into a new
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaVel.Services.MultiTrans.Contracts
{
    [Serializable]
    public class ServerTermBase
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    [Serializable]
    public class TermBaseLanguage
    {
        public TermBaseLanguage(int termBaseId, int termBaseLanguageId, string isoCode)
        {
            TermBaseId = termBaseId;
            LanguageId = termBaseLanguageId;
            IsoCode = isoCode;
        }

        public int TermBaseId { get; }

        public int LanguageId { get; }

        public string IsoCode { get; }
    }

    [Serializable]
    public class Term
    {
        /// <summary>
        /// LanguageId and TermGroupId are fixed at construction, while TermId and Text remain
        /// settable.
        /// </summary>
        public Term(int languageId, int termGroupId, int termId, string text)
        {
            LanguageId = languageId;
            TermGroupId = termGroupId;
            TermId = termId;
            Text = text;
        }

        public int LanguageId { get; }

        public int TermGroupId { get; }

        public int TermId { get; set; }

        public string Text { get; set; }
    }

    [Serializable]
    public class TermGroup
    {
        public TermGroup(int termBaseId, int termGroupId, IEnumerable<Term> terms)
        {
            TermBaseId = termBaseId;
            TermGroupId = termGroupId;
            // ToList copies the sequence, so later changes to the passed collection do not reach
            // Terms, and a null sequence throws ArgumentNullException.
            Terms = terms.ToList();
        }

        public int TermBaseId { get; }

        public int TermGroupId { get; set; }

        public List<Term> Terms { get; set; }
    }

    [Serializable]
    public class TermPage
    {
        public TermPage(IEnumerable<Term> terms, bool isLastPage)
        {
            Terms = terms.ToList();
            IsLastPage = isLastPage;
        }

        /// <summary>
        /// Terms has no setter, but the list it returns can still be changed in place.
        /// </summary>
        public bool IsLastPage { get; }

        public List<Term> Terms { get; }
    }
}
