using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Configuration;

namespace BridaVel.Utilities.CSharp
{
    public class Security
    {
        public static string Password
        {
            get
            {
                // This password is stored also in WsWebLocalizationUtilities
                // If this is changed, all existing connectionStrings for any master users
                // must be updated accordingly
                return "{PASSWORD_PLACEHOLDER}";
            }
        }

        /// <summary>
        /// Cached decrypted values. A null or empty result is not cached, so the setting is read
        /// again on the next call.
        /// </summary>
        static string ConnectionString = null;
        static string ConnectionStringAudit = null;
        static string ConnectionStringDirectoryServerDB = null;

        /// <summary>
        /// Values starting with "Data Source=" or "server=" (case-sensitive) are treated as plain
        /// text and returned unchanged. Anything else is decrypted. Any failure is rethrown with
        /// the header prefixed to the message.
        /// </summary>
        static string DecryptConnectionString(string connectionStringSetting, string exceptionHeader)
        {
            string connectionString = null;
            try
            {
                connectionString = ConfigurationManager.AppSettings[connectionStringSetting];
                if (string.IsNullOrEmpty(connectionString))
                {
                    return connectionString;
                }
                if (connectionString.StartsWith("Data Source=") || connectionString.StartsWith("server="))
                {
                    return connectionString;
                }

                connectionString = Security.Decrypt(connectionString, Security.Password);

                return connectionString;
            }
            catch (Exception e)
            {
                throw new Exception(exceptionHeader + e.Message, e);
            }
        }

        public static string DecryptedConnectionString()
        {
            if (string.IsNullOrEmpty(ConnectionString))
            {
                ConnectionString = DecryptConnectionString("ConnectionString", "Failed to get connection string: ");
            }
            return ConnectionString;
        }

        public static string DecryptedConnectionStringAudit()
        {
            if (string.IsNullOrEmpty(ConnectionStringAudit))
            {
                ConnectionStringAudit = DecryptConnectionString("ConnectionStringAudit", "Failed to get connection string for audit: ");
            }
            return ConnectionStringAudit;
        }

        public static string DecryptedConnectionStringDirectoryServerDB()
        {
            if (string.IsNullOrEmpty(ConnectionStringDirectoryServerDB))
            {
                ConnectionStringDirectoryServerDB = DecryptConnectionString("ConnectionStringDirectoryServerDB", "Failed to get connection string for Directory Server configuration: ");
            }
            return ConnectionStringDirectoryServerDB;
        }

        /// <summary>
        /// Null or empty input is returned as is, without encryption.
        /// </summary>
        public static string EncryptedConnectionString(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return data;
            }

            return Security.Encrypt(data, Security.Password);
        }

        /// <summary>
        /// Encrypt a string using dual encryption method. Return a encrypted cipher Text
        /// </summary>
        /// <param name="PlainText">String to be encrypted</param>
        /// <param name="Password">Password used for encryption, This should be the same as is used while deccreyption </param>
        /// <param name="Salt">Salt, Hash</param>
        /// <param name="HashAlgorithm">can be specified, Supported are: MD5(128 bit) and SHA1(160bit)</param>
        /// <param name="PasswordIterations">The number of iterations to be done</param>
        /// <param name="InitialVector">Needs to be 16 ASCII characters long NO MORE NO LESS</param>
        /// <param name="KeySize">Can be 128 or 192 or 256</param>
        /// <returns>returns an encrypted string</returns>
        public static string Encrypt(string PlainText, string Password,
                                     string Salt = "SALT_PLACEHOLDER", string HashAlgorithm = "SHA1",
                                     int PasswordIterations = 2, string InitialVector = "IV_PLACEHOLDER16",
                                     int KeySize = 256)
        {
            // Salt and IV are read as ASCII. The IV must give exactly one cipher block (16 bytes)
            // or CreateEncryptor throws. KeySize 256 gives 256 / 8 = 32 key bytes.
            if (string.IsNullOrEmpty(PlainText)) return "";
            byte[] initialVectorBytes = Encoding.ASCII.GetBytes(InitialVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(Salt);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(PlainText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(
                                                        Password,                 //Password
                                                        saltValueBytes,        //Salt Value as Bytes
                                                        HashAlgorithm,           //HashAlgorithm
                                                        PasswordIterations       //Number of iterations
                                                        );

            byte[] keyBytes = password.GetBytes(KeySize / 8);     //KeySize (256 bits)
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;                     //Cipher Block Chaining

            byte[] cipherTextBytes = null;
            using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initialVectorBytes))
            {
                using (MemoryStream memStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(memStream, encryptor, CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                        cryptoStream.FlushFinalBlock();
                        // Read only after FlushFinalBlock, so the padded final block is included.
                        cipherTextBytes = memStream.ToArray();
                        memStream.Close();
                        cryptoStream.Close();
                    }
                }
            }
            symmetricKey.Clear();
            // Base64, so the stored value is plain text; Decrypt must use the same salt, hash,
            // iterations, IV and key size.
            return Convert.ToBase64String(cipherTextBytes);
        }

        /// <summary>
        /// Decrypt a string using dual encryption method. Return a DeEncrypted clear string
        /// </summary>
        /// <param name="CipherText">encrypted string</param>
        /// <param name="Password">Password used for encryption, This should be the same as is used while deccreyption </param>
        /// <param name="Salt">Salt, Hash</param>
        /// <param name="HashAlgorithm">can be specified, Supported are: MD5(128 bit) and SHA1(160bit)</param>
        /// <param name="PasswordIterations">The number of iterations to be done</param>
        /// <param name="InitialVector">Needs to be 16 ASCII characters long NO MORE NO LESS</param>
        /// <param name="KeySize">Can be 128 or 192 or 256</param>
        /// <returns>returns a decrypted string</returns>
        public static string Decrypt(string CipherText, string Password,
                                     string Salt = "SALT_PLACEHOLDER", string HashAlgorithm = "SHA1",
                                     int PasswordIterations = 2, string InitialVector = "IV_PLACEHOLDER16",
                                     int KeySize = 256)
        {
            if (string.IsNullOrEmpty(CipherText)) return "";
            byte[] initialVectorBytes = Encoding.ASCII.GetBytes(InitialVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(Salt);
            // Text that is not valid Base64 throws FormatException here.
            byte[] cipherTextBytes = Convert.FromBase64String(CipherText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(
                                                        Password,                 //Password
                                                        saltValueBytes,        //Salt Value as Bytes
                                                        HashAlgorithm,           //HashAlgorithm
                                                        PasswordIterations       //Number of iterations
                                                        );

            byte[] keyBytes = password.GetBytes(KeySize / 8);     //KeySize (256 bits)
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;                     //Cipher Block Chaining

            // The ciphertext length is an upper bound, because removing the padding only shortens
            // the data. byteCount gives the real plaintext length.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
            int byteCount = 0;

            using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initialVectorBytes))
            {
                using (MemoryStream MemStream = new MemoryStream(cipherTextBytes))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(MemStream, decryptor, CryptoStreamMode.Read))
                    {
                        // A single Read is relied on to return all plaintext from the in-memory
                        // stream. A wrong password or wrong parameters usually fail here with a
                        // padding error.
                        byteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                        MemStream.Close();
                        cryptoStream.Close();
                    }
                }
            }

            symmetricKey.Clear();
            return Encoding.UTF8.GetString(plainTextBytes, 0, byteCount);
        }

    }
}
