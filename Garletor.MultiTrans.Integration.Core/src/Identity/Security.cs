/*
 * Hashes text with MD5 and returns it as uppercase hex.
 */
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Text;
using System.Security.Cryptography;


namespace Garletor.MultiTrans.Integration.Core.Identity
{
    public class Security
    {
        public static string CalculateMD5Hash(string input)
        {
            // A null input gives an empty string instead of a hash.
            if (input == null)
            {
                return string.Empty;
            }
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.Default.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            StringBuilder sb = new System.Text.StringBuilder();
            // Each of the 16 hash bytes becomes two uppercase hex digits ("X2", so 0x0A becomes
            // "0A"), giving a 32-character string.
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
