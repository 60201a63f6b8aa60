using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using MIVITIX.LIS.Cryptography.Encryption;
using MIVITIX.LIS.Cryptography.Encryption.Asymmetric;
using MIVITIX.LIS.Cryptography.Encryption.Symmetric;
using MIVITIX.LIS.Cryptography.Hash;
using MIVITIX.LIS.Cryptography.Providers;
using MIVITIX.LIS.Cryptography.Providers.RSA;
using MIVITIX.LIS.Cryptography.Signature;
using Xunit;

namespace MIVITIX.LIS.Cryptography.Tests
{
    public class KeyStoreTests : IDisposable
    {
        // The store folder exists beforehand: creating it sets an ACL, which Mono does not support.
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rsa-store-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        [Fact]
        public void CreatedKeyIsStoredInTheFolderAndReadBackUntilDeleted()
        {
            var store = new RSAProviderService(_folder);
            Assert.False(store.ExistKey("profile-key"));

            RsaXmlKey created = store.CreateXmlKey("profile-key", 1024);

            Assert.Single(Directory.GetFiles(_folder));
            Assert.True(store.ExistKey("profile-key"));
            Assert.False(store.ExistKey("other-key"));
            Assert.Equal(created.PublicXmlKey, new RSAProviderService(_folder).GetXmlKey("profile-key").PublicXmlKey);

            store.Delete("profile-key");
            Assert.False(store.ExistKey("profile-key"));
        }
    }

    public class EncryptionTests
    {
        private static readonly RsaXmlKey RsaKey = new RSAProviderService(Path.GetTempPath()).CreateXmlKey(1024);

        [Fact]
        public void RijndaelKeyWrappedWithRsaDecryptsThePayload()
        {
            // The way the licence client and the secure registry use it: a Rijndael key in XML,
            // wrapped with the RSA public key, unwrapped with the private key.
            string rijndaelKey = new RijndaelProviderService().GenerateKey(128, PaddingMode.PKCS7);
            byte[] wrapped = new RSACryptoService(RsaKey.PublicXmlKey).Encrypt(Encoding.UTF8.GetBytes(rijndaelKey));
            byte[] payload = Encoding.UTF8.GetBytes("{\"Name\":\"Main lab\"}");
            byte[] encrypted = new RijndaelCryptoService(rijndaelKey).Encrypt(payload);

            byte[] unwrapped = new RSACryptoService(RsaKey.PrivateXmlKey).Decrypt(wrapped);
            byte[] decrypted = new RijndaelCryptoService(Encoding.UTF8.GetString(unwrapped)).Decrypt(encrypted);

            Assert.NotEqual(payload, encrypted);
            Assert.Equal(payload, decrypted);
        }

        [Fact]
        public void ChainEncryptsThroughEachServiceAndDecryptsInReverse()
        {
            var first = new RijndaelCryptoService(new RijndaelProviderService().GenerateKey(256));
            var second = new RijndaelCryptoService(new RijndaelProviderService().GenerateKey(128));
            byte[] payload = Encoding.UTF8.GetBytes("result 42");

            byte[] encrypted = new ChainCryptoService(first, second).Encrypt(payload);

            Assert.Equal(second.Encrypt(first.Encrypt(payload)), encrypted);
            Assert.Equal(payload, new ChainCryptoService(first, second).Decrypt(encrypted));
            Assert.Throws<InvalidOperationException>(() => new ChainCryptoService(first));
        }
    }

    public class HashAndSignatureTests
    {
        [Fact]
        public void Sha256ServiceComputesTheStandardDigest()
        {
            byte[] hash = new SHA2Service().ComputeHash(Encoding.ASCII.GetBytes("abc"));

            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", BitConverter.ToString(hash).Replace("-", ""));
        }

        [Fact]
        public void KeyedHashesOfTwoInstancesWithTheSameKeyAgree()
        {
            byte[] data = Encoding.ASCII.GetBytes("Hi There");
            byte[] hmacKey = new byte[20];
            for (int i = 0; i < hmacKey.Length; i++) hmacKey[i] = 0x0b;
            byte[] macKey = Encoding.ASCII.GetBytes("0123456789abcdefFEDCBA98");

            Assert.Equal("B617318655057264E28BC0B6FB378C8EF146BE00", BitConverter.ToString(new HMACSHA1Service(hmacKey).ComputeHash(data)).Replace("-", ""));
            Assert.Equal(new MACTripleDESService(macKey).ComputeHash(data), new MACTripleDESService(macKey).ComputeHash(data));
        }

        [Fact]
        public void RsaSignatureVerifiesOnlyTheSignedBuffer()
        {
            RsaXmlKey key = new RSAProviderService(Path.GetTempPath()).CreateXmlKey(1024);
            byte[] buffer = Encoding.UTF8.GetBytes("licence content");
            byte[] signature = new RSADigitalSignatureService(key.PrivateXmlKey, new SHA2Service()).Sign(buffer);

            var verifier = new RSADigitalSignatureService(key.PublicXmlKey, new SHA2Service());
            Assert.True(verifier.Verify(buffer, signature));
            Assert.False(verifier.Verify(Encoding.UTF8.GetBytes("licence c0ntent"), signature));
        }

        [Fact]
        public void DsaSignatureWithSha1ServiceVerifiesOnlyTheSignedBuffer()
        {
            var provider = new DSAProviderService();
            string privateKey = provider.GetXmlKey(1024);
            byte[] buffer = Encoding.UTF8.GetBytes("licence content");

            byte[] signature = new DSADigitalSignatureService(privateKey, new SHA1Service()).Sign(buffer);

            var verifier = new DSADigitalSignatureService(provider.GetOnlyXmlPublicKey(privateKey), new SHA1Service());
            Assert.True(verifier.Verify(buffer, signature));
            Assert.False(verifier.Verify(Encoding.UTF8.GetBytes("licence c0ntent"), signature));
        }
    }
}
