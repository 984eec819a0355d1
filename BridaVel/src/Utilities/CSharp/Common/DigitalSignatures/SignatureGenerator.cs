/*
 * Signs UTF-8 text with the RSA private key of a certificate file and returns the signature as
 * Base64. The certificate is loaded once in the constructor and reused for every call.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace BridaVel.Utilities.CSharp.Common.DigitalSignatures
{
    public class SignatureGenerator : ISignatureGenerator
    {
        #region Fields

        private readonly X509Certificate2 _privateKey;

        #endregion

        #region Constructors

        public SignatureGenerator(string privateKeyPath, string privateKeyPassword)
        {
            // A missing path leaves _privateKey null. The constructor still succeeds, and the
            // error only shows up as ArgumentNullException on the first signing call.
            _privateKey = LoadPrivateKey(privateKeyPath, privateKeyPassword);
        }

        #endregion

        #region Methods and Properties

        public string GenerateSignatureFromText(string text)
        {
            var data = Encoding.UTF8.GetBytes(text);
            var bytes = CreateSignature(data, _privateKey);
            return Convert.ToBase64String(bytes);
        }

        private static byte[] CreateSignature(byte[] data, X509Certificate2 privateKey)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            if (privateKey == null) throw new ArgumentNullException("privateKey");
            // A certificate without a private key cannot sign, so it is rejected here.
            if (!privateKey.HasPrivateKey)
            {
                throw new ArgumentException(@"invalid certificate", "privateKey");
            }

            // This cast throws InvalidCastException if the key is not an RSACryptoServiceProvider.
            var privateKeyRsa = (RSACryptoServiceProvider)privateKey.PrivateKey;
            // The data is hashed with SHA-1 and the hash is signed with the RSA key.
            return privateKeyRsa.SignData(data, new SHA1CryptoServiceProvider());
        }

        private static X509Certificate2 LoadPrivateKey(string filePath, string password)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return null;
            }

            // Opens the certificate file with the given password.
            return new X509Certificate2(filePath, password);
        }

        #endregion
    }
}
