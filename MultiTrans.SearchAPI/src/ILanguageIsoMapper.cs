/*
 * Contract for converting language codes to and from three-letter ISO codes.
 */
namespace MultiTrans.SearchAPI
{
	public interface ILanguageIsoMapper
	{
		string ConvertToIso3LetterCode(string isoCode);
		string ConvertFromIso3LetterCode(string isoCode);
	}
}
