/*
 * Hashes the ASCII bytes of the text with MD5 and writes the 16-byte digest as 32 uppercase hex
 * digits. Encoding.ASCII turns each non-ASCII char into '?', so such strings can share a hash.
 */
using System.Security.Cryptography;
using System.Text;

namespace BridaVel.Utilities.CSharp.Common.SecurityServices
{
	public class MD5StringHasher : BaseStringHasher
	{
		protected override byte[] GetStringBytes(string text)
		{
			return Encoding.ASCII.GetBytes(text);
		}

		protected override HashAlgorithm CreateHashAlgorithm()
		{
			return MD5.Create();
		}

		protected override string BytesToString(byte[] bytes)
		{
			try
			{
				var stringBuilder = new StringBuilder(bytes.Length * 2);
				for (int i = 0; i < bytes.Length; i++)
					stringBuilder.AppendFormat("{0:X2}", bytes[i]);

				return stringBuilder.ToString();
			}
			catch
			{
				return "";
			}
		}
	}
}
