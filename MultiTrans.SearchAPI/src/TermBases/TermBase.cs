/*
 * Models term base data: a per-term-base language lookup, terms bundled by group id, one
 * language's slice of a group, and a page of terms with a last-page flag. Terms hold
 * TermBaseLanguage objects and GetLanguageTerms filters by them, so the group and the caller must
 * share the same language instances.
 */
using System.Collections.Generic;
using System.Linq;

namespace MultiTrans.SearchAPI.TermBases
{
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

	public class TermBaseLanguages
	{
		private readonly Dictionary<int, TermBaseLanguage> _languageMap;

		public TermBaseLanguages(int termBaseId, IEnumerable<TermBaseLanguage> languages)
		{
			TermBaseId = termBaseId;
			// Duplicate language ids make ToDictionary throw ArgumentException.
			_languageMap = languages.ToDictionary(l => l.LanguageId);
		}

		public int TermBaseId { get; }

		public TermBaseLanguage GetById(int languageId)
		{
			// Throws KeyNotFoundException for an id that is not in this term base.
			return _languageMap[languageId];
		}

		/// <summary>
		/// The values are re-sorted by IsoCode on every enumeration.
		/// </summary>
		public IEnumerable<TermBaseLanguage> Languages => _languageMap.Values.OrderBy(l => l.IsoCode);
	}

	public class Term
	{
		public Term(TermBaseLanguage language, int termGroupId, int termId, string text)
		{
			Language = language;
			TermGroupId = termGroupId;
			TermId = termId;
			Text = text;
		}

		public TermBaseLanguage Language { get; }

		public int TermGroupId { get; }

		public int TermId { get; set; }

		public string Text { get; set; }
	}

	public class TermGroup
	{
		public TermGroup(int termBaseId, int termGroupId, IEnumerable<Term> terms)
		{
			TermBaseId = termBaseId;
			TermGroupId = termGroupId;
			// ToList takes a snapshot, so later changes to the source sequence don't affect the
			// group.
			Terms = terms.ToList();
		}

		public int TermBaseId { get; }

		public int TermGroupId { get; set; }

		public List<Term> Terms { get; set; }

		public LanguageTermGroup GetLanguageTerms(TermBaseLanguage language)
		{
			// This is a reference comparison, so an equal but separate TermBaseLanguage object
			// matches nothing and yields an empty group.
			return new LanguageTermGroup(language, Terms.Where(t => t.Language == language));
		}
	}

	public class LanguageTermGroup
	{
		public LanguageTermGroup(TermBaseLanguage language, IEnumerable<Term> terms)
		{
			Language = language;
			Terms = terms.ToList();
		}

		public TermBaseLanguage Language { get; }
		public List<Term> Terms { get; }
	}

	public class TermPage
	{
		public TermPage(IEnumerable<Term> terms, bool isLastPage)
		{
			Terms = terms.ToList();
			IsLastPage = isLastPage;
		}

		public bool IsLastPage { get; }
		public List<Term> Terms { get; }
	}
}
