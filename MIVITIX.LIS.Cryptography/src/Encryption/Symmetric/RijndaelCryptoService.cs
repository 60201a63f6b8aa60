/*
 * Symmetric Rijndael encryption whose key, IV and padding come from an XML string parsed once in
 * the constructor. Each call decodes the Base64 key and IV again and builds a fresh
 * RijndaelManaged, so no cipher state is shared between calls. Encrypt writes through a
 * CryptoStream into memory. Decrypt reads through one, and only the same key, IV and padding
 * reverse the output.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Helpers;
using MIVITIX.LIS.Cryptography.Encryption.Symmetric.AES.Impl;

namespace MIVITIX.LIS.Cryptography.Encryption.Symmetric
{
    public class RijndaelCryptoService : ICryptoService
    {
        private readonly AES.Impl.Rijndael _algorithm;

        public RijndaelCryptoService(string key)
        {
            // A null key short-circuits to null here, so null input and XML that yields no object
            // both end in the same exception.
            var rijndaelKey = key?.FromXml();
            if (rijndaelKey == null)
            {
                throw new ArgumentNullException(nameof(rijndaelKey));
            }

            _algorithm = rijndaelKey;
        }

        public byte[] Encrypt(byte[] payload)
        {
            // Bad Base64 surfaces here as FormatException on every call, not in the constructor.
            var key = Convert.FromBase64String(_algorithm.Key);
            var iv = Convert.FromBase64String(_algorithm.IV);
            using (var rijndael = new RijndaelManaged())
            {
                // When Padding is null or not a PaddingMode name or number, the default PKCS7
                // padding stays in effect.
                if (Enum.TryParse(_algorithm.Padding, out PaddingMode mode))
                {
                    rijndael.Padding = mode;
                }

                // The key must decode to 16, 24 or 32 bytes, and the IV to the 16-byte block size.
                var encryptor = rijndael.CreateEncryptor(key, iv);
                using (var memoryStream = new MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(payload, 0, payload.Length);
                        cryptoStream.Flush();
                        // The final block, with padding, is written only here. With PKCS7, a
                        // 20-byte payload becomes 32 bytes.
                        cryptoStream.FlushFinalBlock();
                        memoryStream.Position = 0;
                        return memoryStream.ToArray();
                    }
                }
            }
        }

        public byte[] Decrypt(byte[] payload)
        {
            var key = Convert.FromBase64String(_algorithm.Key);
            var iv = Convert.FromBase64String(_algorithm.IV);
            using (var rijndael = new RijndaelManaged())
            {
                if (Enum.TryParse(_algorithm.Padding, out PaddingMode mode))
                {
                    rijndael.Padding = mode;
                }

                // Padding must match what encryption used, or the final block fails with
                // CryptographicException.
                var encryptor = rijndael.CreateDecryptor(key, iv);
                using (var msDecrypt = new MemoryStream(payload))
                using (var outputStream = new MemoryStream())
                {
                    using (var csDecrypt = new CryptoStream(msDecrypt, encryptor, CryptoStreamMode.Read))
                    {
                        // Reading to the end makes the decryptor strip the padding from the last
                        // block.
                        csDecrypt.CopyTo(outputStream);
                        outputStream.Position = 0;
                        return outputStream.ToArray();
                    }
                }
            }
        }
    }
}
