/*
 * Stores objects as separate encrypted files in one folder, with the caller's key used as the file
 * name. Each object is serialized to JSON, encoded to bytes and AES-encrypted with the key and IV
 * fixed at construction. ReadAll reverses those steps for every file in the folder. Insert
 * replaces any file with the same key, Remove deletes one file and ClearAll deletes them all. The
 * constructor creates the folder when it is missing, so the other methods can assume it exists.
 */
using NLog;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Garletor.MultiTrans.Integration.Core.Identity
{
    public class EncryptedDisk<T> : IEncryptedDisk<T>
    {
        private readonly byte[] _aesIV;
        private readonly byte[] _aesKey;
        private readonly string _folderPath;
        private readonly Encoding _encoding;

        /// <summary>
        /// Defaults to UTF-8 text and the key and IV held in AesData.
        /// </summary>
        public EncryptedDisk(string folderPath) : this(folderPath, Encoding.UTF8, AesData.MultiTransKey , AesData.MultiTransIV)
        {
        }

        public EncryptedDisk(string folderPath, Encoding encoding, byte[] aesKey, byte[] aesIV)
        {
            if (string.IsNullOrWhiteSpace(folderPath))
            {
                throw new ArgumentException("folderPath");
            }

            // Creating the folder here lets later GetFiles and FileStream calls run without
            // checking for the directory.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            _folderPath = folderPath;

            _encoding = encoding ?? throw new ArgumentNullException("encoding");
            _aesKey = aesKey ?? throw new ArgumentNullException("aesKey");
            _aesIV = aesIV ?? throw new ArgumentNullException("aesIV");
        }

        public void ClearAll()
        {
            var files = Directory.GetFiles(_folderPath, "*");
            foreach (var file in files)
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, so inserting twice under the same key leaves
        /// only the second object; an empty or whitespace key throws before anything is written.
        /// </summary>
        public void Insert(T o, string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException("key");
            }

            var json = Newtonsoft.Json.JsonConvert.SerializeObject(o);

            var jsonBytes = _encoding.GetBytes(json);

            using (Stream destination = new FileStream(Path.Combine(_folderPath, key), FileMode.Create))
            {
                using (AesManaged aes = new AesManaged())
                {
                    using (var cryptoStream = new CryptoStream(destination, aes.CreateEncryptor(_aesKey, _aesIV), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(jsonBytes, 0, jsonBytes.Length);
                        // Writes the final padded block; the file must end with it or decryption
                        // in ReadAll cannot complete.
                        cryptoStream.FlushFinalBlock();
                        cryptoStream.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Every file in the folder is decrypted, whatever its name, so a file not written by
        /// Insert with the same key and IV can make decryption or deserialization throw and end the
        /// whole read; an empty folder gives an empty list, and the order follows
        /// Directory.GetFiles.
        /// </summary>
        public List<T> ReadAll()
        {
            var res = new List<T>();
            var files = Directory.GetFiles(_folderPath, "*");
            foreach (var file in files)
            {
                string json;
                using (var source = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    using (var aes = new AesManaged())
                    {
                        using (var cryptoStream = new CryptoStream(source, aes.CreateDecryptor(_aesKey, _aesIV), CryptoStreamMode.Read))
                        {
                            using (var memoryStream = new MemoryStream())
                            {
                                // Bytes are collected in 1024-byte chunks until Read returns 0 and
                                // are decoded only once at the end, so a multibyte character split
                                // across two chunks still decodes correctly.
                                var buffer = new byte[1024];
                                var readCount = cryptoStream.Read(buffer, 0, buffer.Length);
                                while (readCount > 0)
                                {
                                    memoryStream.Write(buffer, 0, readCount);
                                    readCount = cryptoStream.Read(buffer, 0, buffer.Length);
                                }
                                cryptoStream.Flush();

                                json = _encoding.GetString(memoryStream.ToArray());
                            }
                        }
                    }
                }
                res.Add(Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json));
            }
            return res;
        }

        public void Remove(string key)
        {
            // A key with no matching file is ignored.
            var path = Path.Combine(_folderPath, key);

            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
