/*
 * Encrypts and decrypts strings under a password with Rijndael. Text becomes UTF-16 bytes, and a
 * 32-byte key and a 16-byte IV are drawn from PasswordDeriveBytes over the password and the shared
 * salt. The cipher bytes travel as Base64. The public overloads derive this key material and pass
 * it to the private byte overloads, which stream the data through a CryptoStream.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BridaVel.Utilities.CSharp.Common.SecurityServices
{
	public class Encryptor
	{
		/// <summary>
		/// Both directions use this salt, so changing it makes every earlier ciphertext
		/// undecryptable.
		/// </summary>
		private static readonly byte[] Salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

		private static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
		{
			MemoryStream ms = new MemoryStream();
			Rijndael alg = Rijndael.Create();
			alg.Key = Key;
			alg.IV = IV;
			CryptoStream cs = new CryptoStream(ms,
			   alg.CreateEncryptor(), CryptoStreamMode.Write);
			cs.Write(clearData, 0, clearData.Length);
			// Closing flushes the final padded block into ms; reading ms before this would drop
			// it.
			cs.Close();
			byte[] encryptedData = ms.ToArray();
			return encryptedData;
		}
		public static string Encrypt(string clearText, string Password)
		{
			byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);

			return Convert.ToBase64String(Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16)));
		}
		private static byte[] Decrypt(byte[] cipherData,
			   byte[] Key, byte[] IV)
		{
			MemoryStream ms = new MemoryStream();
			Rijndael alg = Rijndael.Create();
			alg.Key = Key;
			alg.IV = IV;
			CryptoStream cs = new CryptoStream(ms,
				alg.CreateDecryptor(), CryptoStreamMode.Write);
			cs.Write(cipherData, 0, cipherData.Length);
			cs.Close();
			byte[] decryptedData = ms.ToArray();
			return decryptedData;
		}
		public static string Decrypt(string cipherText, string Password)
		{
			byte[] cipherBytes = Convert.FromBase64String(cipherText);
			// Key and IV must be taken in the same order and sizes as in Encrypt, key first, to
			// rebuild the same values.
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
			byte[] decryptedData = Decrypt(cipherBytes,
				pdb.GetBytes(32), pdb.GetBytes(16));
			return System.Text.Encoding.Unicode.GetString(decryptedData);
		}
	}
}
