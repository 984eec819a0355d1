/*
 * Keeps the given mappings for key-to-value lookups and a reversed copy, keyed by lowercased
 * value, for the opposite direction. Either lookup throws LanguageMappingNotFoundException on an
 * unknown code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaVel.Languages;

namespace MultiTrans.SearchAPI.Languages
{
	internal class LanguageIsoMapper : ILanguageIsoMapper
	{
		private readonly Dictionary<string, string> _mapFromIso3LetterCode;
		private readonly Dictionary<string, string> _mapToIso3LetterCode;

		public LanguageIsoMapper(Dictionary<string, string> mappings)
		{
			_mapFromIso3LetterCode = mappings;
			// Reverse lookups ignore case, and two values that differ only by case make
			// ToDictionary throw.
			_mapToIso3LetterCode = mappings.ToDictionary(k => k.Value.ToLower(), k => k.Key);
		}

		public string ConvertFromIso3LetterCode(string isoCode)
		{
			string result;
			if (!_mapFromIso3LetterCode.TryGetValue(isoCode, out result))
				throw new LanguageMappingNotFoundException(isoCode);
			return result;
		}

		public string ConvertToIso3LetterCode(string tradosCode)
		{
			string result;
            if (!_mapToIso3LetterCode.TryGetValue(tradosCode.ToLower(), out result))
				throw new LanguageMappingNotFoundException(tradosCode);
			return result;
		}
	}
}
