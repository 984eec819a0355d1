using System;
using System.Collections.Generic;
using System.Linq;
	
namespace BridaVel.Utilities.CSharp.Common
{
	/// <summary>
	/// Utilities related to language codes.
	/// </summary>
	public static class LanguageUtil
	{	
		/// <summary>
		/// Given an ISO code returns its standardized form. If designated 
		/// standardized form cannot be found the input code is returned
		/// lowercased.
		/// </summary>
		public static string GetIso6392B(string isoCode)
		{
			var result = default(string);
			// Lookup ignores case. A match returns the lowercase table value, otherwise the input
			// is lowercased: "DEU" gives "ger", "ENG" gives "eng". A null code throws from the
			// dictionary.
			if(!_iso6392tIndex.TryGetValue(isoCode, out result)) {
				result = isoCode.ToLowerInvariant();
			}
			return result;
		}
		
		/// <summary>
		/// Given an ISO code returns its unstandardized 
		/// form. If designated unstandardized form cannot be 
		/// found the input code is returned lowercased.
		/// </summary>
		public static string GetIso6392T(string isoCode)
		{
			var result = default(string);
			if(!_iso6392bIndex.TryGetValue(isoCode, out result)) {
				result = isoCode.ToLowerInvariant();
			}
			return result;
		}
		
		public static List<string> GetIso6392BList()
		{
			return _iso6392bIndex.Keys.ToList();
		}
		
		/// <summary>
		/// Only codes that differ between the two forms are listed, so "eng" returns false.
		/// </summary>
		public static bool IsIso6392BList(string isoCode)
		{
			return _iso6392bIndex.ContainsKey(isoCode);
		}
		
		
		/// <summary>
		/// This must stay declared before _iso6392bIndex, because static fields initialise in
		/// textual order. Values must stay unique, or ToDictionary throws during type
		/// initialisation.
		/// </summary>
		private static readonly Dictionary<string,string> _iso6392tIndex = 
			new Dictionary<string,string>(StringComparer.OrdinalIgnoreCase) {
				{"bod","tib"},
				{"ces","cze"},
				{"cym","wel"},
				{"deu","ger"},
				{"ell","gre"},
				{"eus","baq"},
				{"fas","per"},
				{"fra","fre"},
				{"gai","iri"},
				{"gdh","gae"},
				{"hrv","scr"},
				{"hye","arm"},
				{"isl","ice"},
				{"jaw","jav"},
				{"kat","geo"},
				{"mkd","mac"},
				{"mri","mao"},
				{"msa","may"},
				{"mya","bur"},
				{"nld","dut"},
				{"ron","rum"},			
				{"slk","slo"},
				{"sqi","alb"},
				{"srp","scc"},
				{"zho","chi"}
			};
		
		private static readonly Dictionary<string,string> _iso6392bIndex = 
			_iso6392tIndex.ToDictionary(kv => kv.Value, kv => kv.Key, StringComparer.OrdinalIgnoreCase);
	}
}
