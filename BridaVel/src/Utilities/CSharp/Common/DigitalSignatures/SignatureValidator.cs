/*
 * Checks a Base64 RSA signature over UTF-8 text against the public key of a certificate file
 * loaded in the constructor. It is the counterpart of SignatureGenerator, using the same SHA-1
 * hash and text encoding.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace BridaVel.Utilities.CSharp.Common.DigitalSignatures
{
    public class SignatureValidator : ISignatureValidator
    {
        #region Fields

        private readonly X509Certificate2 _publicKey;

        #endregion

        #region Constructors

        public SignatureValidator(string publicKeyPath)
        {
            // A missing path leaves _publicKey null, so ValidateSignature then throws
            // ArgumentNullException rather than returning false.
            _publicKey = LoadPublicKey(publicKeyPath);
        }

        #endregion

        #region Methods and Properties

        public bool ValidateSignature(string text, string signature)
        {
            var data = Encoding.UTF8.GetBytes(text);
            // Input that is not valid Base64 throws FormatException here, before any verification.
            var bytes = Convert.FromBase64String(signature);
            return VerifySignature(data, bytes, _publicKey);
        }

        private static bool VerifySignature(byte[] data, byte[] signature, X509Certificate2 publicKey)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            if (publicKey == null) throw new ArgumentNullException("publicKey");
            if (signature == null) throw new ArgumentNullException("signature");

            var publicKeyRsa = (RSACryptoServiceProvider)publicKey.PublicKey.Key;
            // Returns false when the signature does not match the data. Only null arguments throw.
            return publicKeyRsa.VerifyData(data, new SHA1CryptoServiceProvider(), signature);
        }


        private static X509Certificate2 LoadPublicKey(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return null;
            }

            return new X509Certificate2(filePath);
        }

        #endregion
    }
}
