/*
 * Encrypts and decrypts byte arrays with RSA, loading the key from an XML key string, using PKCS#1
 * v1.5 padding.
 */
using System;
using System.Security.Cryptography;

namespace MIVITIX.LIS.Cryptography.Encryption.Asymmetric
{
    public class RSACryptoService : ICryptoService
    {
        private readonly RSACryptoServiceProvider _csp;

        public RSACryptoService(string algorithmXmlKey)
        {
            if (algorithmXmlKey == null)
            {
                throw new ArgumentNullException(nameof(algorithmXmlKey));
            }

            _csp = new RSACryptoServiceProvider();
            // Decrypt needs the private parameters in this XML; a public-only key can encrypt but
            // not decrypt.
            _csp.FromXmlString(algorithmXmlKey);
        }

        public byte[] Encrypt(byte[] payload) => _csp.Encrypt(payload, false);

        public byte[] Decrypt(byte[] payload) => _csp.Decrypt(payload, false);
    }
}
