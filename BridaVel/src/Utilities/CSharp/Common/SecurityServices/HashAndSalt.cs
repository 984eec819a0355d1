/*
 * String hashers share one pipeline in BaseStringHasher: a subclass picks the text encoding, the
 * hash algorithm and the string form, and HashString runs them in that order. LoginPasswordHasher
 * chooses between the MD5 and SHA-256 hashers by matching the length of their string output to a
 * given hash length. PasswordStrength scores a password by the character classes it contains.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;

namespace BridaVel.Utilities.CSharp.Common.SecurityServices
{
	public abstract class BaseStringHasher : IStringHasher
	{
		public string HashString(string text)
		{
			// Null is hashed exactly like the empty string.
			if (string.IsNullOrEmpty(text))
				text = string.Empty;

			try
			{
				byte[] bytes = GetStringBytes(text);
				byte[] hash = HashBytes(bytes);
				return BytesToString(hash);

			}
			catch
			{
				// Any failure in encoding, hashing or formatting yields an empty string instead of
				// an exception.
				return string.Empty;
			}
		}

		/// <summary>
		/// Cached length of the hash string; 0 means it has not been computed yet.
		/// </summary>
		int hashedStringSize;

		public int HashedStringSize()
		{
			if (hashedStringSize == 0)
			{
				// Random bytes are enough because the hex and Base64 lengths depend only on the
				// byte count. SHA-256 gives 32 bytes, which is 44 Base64 chars; MD5 gives 16
				// bytes, which is 32 hex chars.
				var mockResult = CreateMockHash(this.GetHashSizeInBytes());
				hashedStringSize = this.BytesToString(mockResult).Length;
			}

			return hashedStringSize;
		}

		private int GetHashSizeInBytes()
		{
			int hashSizeInBytes = 0;

			using (var engine = CreateHashAlgorithm())
			{
				hashSizeInBytes = engine.HashSize / 8;
			}

			return hashSizeInBytes;
		}

		private static byte[] CreateMockHash(int hashSizeInBytes)
		{
			var result = new byte[hashSizeInBytes];
			var rnd = new Random();
			for (int i = 0; i < hashSizeInBytes; i++)
			{
				result[i] = (byte)(rnd.Next() % 256);
			}

			return result;
		}

		protected abstract byte[] GetStringBytes(string text);
		protected abstract HashAlgorithm CreateHashAlgorithm();
		protected abstract string BytesToString(byte[] bytes);

		protected byte[] HashBytes(byte[] bytes)
		{
			using (var hasher = CreateHashAlgorithm())
			{
				return hasher.ComputeHash(bytes);
			}
		}
	}

	public class LoginPasswordHasher : IStringHasher
	{
		private IStringHasher internalHasher;
		private Type[] stringHasherTypes = new Type[] { typeof(MD5StringHasher), typeof(SHA256StringHasher) };

		public LoginPasswordHasher(int pwdHashLength)
		{
			for (int i = 0; i < this.stringHasherTypes.Length; i++)
			{
				IStringHasher instance = Activator.CreateInstance(this.stringHasherTypes[i]) as IStringHasher;
				// With pwdHashLength 44 the SHA-256 hasher is chosen, and with 32 the MD5 one.
				if (instance.HashedStringSize() == pwdHashLength)
				{
					this.internalHasher = instance;
					return;
				}

			}

			// When no length matched, the first listed type, MD5, is used.
			this.internalHasher = Activator.CreateInstance(this.stringHasherTypes.First()) as IStringHasher;
		}

		public int HashedStringSize()
		{
			return this.internalHasher.HashedStringSize();
		}

		public string HashString(string text)
		{
			return this.internalHasher.HashString(text);
		}

		public bool isSuccessfullyInitialized()
		{
			return this.internalHasher != null;
		}
	}

	/// <summary>
	/// Behaves exactly like SHA256StringHasher: UTF-16 bytes, SHA-256, then Base64 of 44 chars.
	/// </summary>
	public class NewPasswordHasher : SHA256StringHasher
	{
	}

	public class PasswordStrength
	{
		/// <summary>
		/// Scores one point each for a digit, a lowercase letter, an uppercase letter and a symbol,
		/// and needs at least 3. For example, "abc123" scores 2 and fails, while "abc123!" scores 3
		/// and passes. A password shorter than minLength keeps score 0 and fails.
		/// </summary>
		public static bool Validate(string password, int minLength = 0)
		{
			// Check for multiple character types.
			// We give one point for each active rule.
			int score = 0;
			if (password.Length >= minLength)
			{
				if (System.Text.RegularExpressions.Regex.IsMatch(password, @"\d+",
					System.Text.RegularExpressions.RegexOptions.ECMAScript))
					score++;
				if (System.Text.RegularExpressions.Regex.IsMatch(password, "[a-z]",
					System.Text.RegularExpressions.RegexOptions.ECMAScript))
					score++;
				if (System.Text.RegularExpressions.Regex.IsMatch(password, "[A-Z]",
					System.Text.RegularExpressions.RegexOptions.ECMAScript))
					score++;
				// Underscore is excluded here, so it counts toward no class.
				if (System.Text.RegularExpressions.Regex.IsMatch(password, @"[^A-Za-z0-9_]",
					System.Text.RegularExpressions.RegexOptions.ECMAScript))
					score++;
			}

			// Evaluate the score.
			return (score >= 3);
		}
	}

	public class SHA256StringHasher : BaseStringHasher
	{
		protected override HashAlgorithm CreateHashAlgorithm()
		{
			return SHA256.Create();
		}

		protected override byte[] GetStringBytes(string text)
		{
			return Encoding.Unicode.GetBytes(text);
		}

		protected override string BytesToString(byte[] bytes)
		{
			return Convert.ToBase64String(bytes);
		}
	}
}
