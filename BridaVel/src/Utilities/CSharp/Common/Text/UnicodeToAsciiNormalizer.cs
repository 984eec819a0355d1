/*
 * Turns the fullwidth and small ampersand forms into '&'; null or empty input gives "".
 */
namespace BridaVel.Utilities.CSharp.Common.Text
{
	public class UnicodeToAsciiNormalizer
	{
		public static string Normalize(string source)
		{
			if (string.IsNullOrEmpty(source))
				return "";

			return source.Replace('＆', '&')
				.Replace('﹠', '&');
		}
	}
}
