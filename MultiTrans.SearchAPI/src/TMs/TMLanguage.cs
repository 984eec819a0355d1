/*
 * Immutable record pairing a TM id with a numeric language code and an ISO code.
 */
namespace MultiTrans.SearchAPI.TMs
{
	public class TMLanguage
	{
		public TMLanguage(int tmId, int langCode, string langIso)
		{
			TMId = tmId;
			LanguageCode = langCode;
			IsoCode = langIso;
		}

		public int TMId { get; }
		public int LanguageCode { get; }
		public string IsoCode { get; }
	}
}
