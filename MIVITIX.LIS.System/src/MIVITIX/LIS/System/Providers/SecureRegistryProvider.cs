/*
 * Keeps the application configuration encrypted through FileConfigurationProvider, with two layers
 * of keys. The configuration is serialized to JSON and encrypted with a Rijndael key. That key is
 * itself stored only in RSA-encrypted form, and the RSA key pair is looked up by a container name
 * built from ComponentCollection. Reading runs stored bytes, then the key decrypted with the RSA
 * private key, then the configuration decrypted and deserialized, and Save runs the same path in
 * reverse. If no RSA key exists for the container name, both key decryption and key encryption
 * throw InvalidOperationException.
 */
using App.Management;
using MIVITIX.LIS.Cryptography.Encryption.Asymmetric;
using MIVITIX.LIS.Cryptography.Encryption.Symmetric;
using MIVITIX.LIS.Cryptography.Hash;
using MIVITIX.LIS.Cryptography.Providers;
using MIVITIX.LIS.Cryptography.Providers.RSA;
using MIVITIX.LIS.System.Configurations;
using System;
using System.Security.Cryptography;
using System.Text;

namespace MIVITIX.LIS.System.Providers
{
    /// <summary>
    /// Internal provider with secure methods.
    /// </summary>
    public abstract class SecureRegistryProvider
    {
        #region Fields
        private readonly ISerializer jsonSerializerService;
        #endregion

        #region Constructors
        /// <summary>
        /// Initialize a new instance of parent <see cref="SecureRegistryProvider"/> class.
        /// </summary>
        protected SecureRegistryProvider()
        {
            this.jsonSerializerService = new JsonSerializer();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the configuration about current installation.
        /// </summary>
        public LISConfiguration Configuration
        {
            get
            {
                // When nothing is stored, a new default LISConfiguration is returned and no
                // decryption is tried.
                byte[] encryptedConfiguration = FileConfigurationProvider.Instance.Configuration;
                if (encryptedConfiguration == null)
                { return new LISConfiguration(); }

                // Each access decrypts and deserializes again and returns a new object, so changes
                // to it are kept only if that object is passed to Save.
                byte[] decryptedConfiguration = this.DecryptConfiguration(encryptedConfiguration);
                return this.jsonSerializerService.Deserialize<LISConfiguration>(decryptedConfiguration);
            }
        }
        #endregion 

        #region Methods
        /// <summary>
        /// Decrypt a encrypted configuration.
        /// </summary>
        /// <param name="encryptedConfiguration">The encrypted configuration.</param>
        /// <returns>Return a decrypted configuration.</returns>
        private byte[] DecryptConfiguration(byte[] encryptedConfiguration)
        {
            // The stored key is RSA-encrypted. Its decrypted bytes are read as UTF-8 text to build
            // the Rijndael service. If no key is stored yet, GetRijndaelKey creates and stores one
            // first.
            byte[] encryptedKey = this.GetRijndaelKey();
            byte[] decryptedKey = this.DecryptRijndaelKey(encryptedKey);
            return new RijndaelCryptoService(Encoding.UTF8.GetString(decryptedKey)).Decrypt(encryptedConfiguration);
        }

        private byte[] DecryptRijndaelKey(byte[] encryptedKey)
        {
            if (encryptedKey == null)
            {
                throw new ArgumentNullException(paramName:
                    EncodedStringTable.DecodeString(1662));
            }

            string key = GetKeyContainerName();
            RSAProviderService providerService = new RSAProviderService();
            // The key pair is looked up again on every call by the same container name that
            // EncryptRijndaelKey uses.
            RsaXmlKey xmlKey = providerService.GetXmlKey(key);

            if (xmlKey == null)
            {
                throw new InvalidOperationException();
            }

            // Decrypting needs the private half of the pair, while EncryptRijndaelKey uses only
            // the public half.
            return new RSACryptoService(xmlKey.PrivateXmlKey).Decrypt(encryptedKey);
        }

        private byte[] EncryptConfiguration(byte[] decryptedConfiguration)
        {
            // Uses the same stored key as DecryptConfiguration, so bytes written here can be read
            // back by the Configuration getter.
            byte[] encryptedKey = this.GetRijndaelKey();
            byte[] decryptedKey = this.DecryptRijndaelKey(encryptedKey);
            return new RijndaelCryptoService(Encoding.UTF8.GetString(decryptedKey)).Encrypt(decryptedConfiguration);
        }

        private byte[] EncryptRijndaelKey(byte[] decryptedKey)
        {
            if (decryptedKey == null)
            {
                throw new ArgumentNullException(paramName:
                    EncodedStringTable.DecodeString(1679));
            }

            string key = GetKeyContainerName();
            RSAProviderService providerService = new RSAProviderService();
            RsaXmlKey xmlKey = providerService.GetXmlKey(key);

            if (xmlKey == null)
            {
                throw new InvalidOperationException();
            }

            return new RSACryptoService(xmlKey.PublicXmlKey).Encrypt(decryptedKey);
        }

        /// <summary>
        /// Get a Rijndael key.
        /// </summary>
        /// <returns>Return a Rijndael key.</returns>
        private byte[] GetRijndaelKey()
        {
            // A stored key is returned as it is, still encrypted. Otherwise GenerateKey(128,
            // PKCS7) makes key text, which is UTF-8 encoded, RSA-encrypted with the public key,
            // stored and returned in that same encrypted form, so callers always get the encrypted
            // form.
            byte[] key = FileConfigurationProvider.Instance.Key;
            if (key != null)
            { return key; }

            string str = new RijndaelProviderService().GenerateKey(128, PaddingMode.PKCS7);
            byte[] data = Encoding.UTF8.GetBytes(str);
            byte[] encrypt = EncryptRijndaelKey(data);
            // The key is stored before any configuration is encrypted with it, so later reads and
            // writes use the same key. A newly generated key would not decrypt configuration
            // written under an earlier one.
            FileConfigurationProvider.Instance.Key = encrypt;
            return encrypt;
        }

        /// <summary>
        /// Save the configurations.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        protected void Save(LISConfiguration configuration)
        {
            // Mirrors the Configuration getter in reverse: serialize to JSON, encrypt with the
            // stored Rijndael key, then replace the stored bytes.
            byte[] serialized = this.jsonSerializerService.Serialize(configuration);
            byte[] encrypted = this.EncryptConfiguration(serialized);
            FileConfigurationProvider.Instance.Configuration = encrypted;
        }
        #endregion

        #region private internal methods
        /// <summary>
        /// The container name is the serialized ComponentCollection after the five Add*Part
        /// extension calls, with one decoded substring removed. Encryption and decryption both look
        /// up the RSA key by this name, so it must come out identical on every call.
        /// </summary>
        internal static string GetKeyContainerName() =>
            ComponentCollectionExtensions.AddFifthPart(
                ComponentCollectionExtensions.AddFourthPart(
                    ComponentCollectionExtensions.AddThirdPart(
                        ComponentCollectionExtensions.AddSecondPart(
                            ComponentCollectionExtensions.AddFirstPart(new ComponentCollection())))))
                .Serialize()
                .Replace(EncodedStringTable.DecodeString(859), string.Empty);
        #endregion

        #region protected Static Methods
        /// <summary>
        /// Get a hash 
        /// </summary>
        protected static string GetHash(Guid guid) =>
            BitConverter.ToString(
                new SHA2Service().ComputeHash(guid.ToByteArray()))
            .Replace(EncodedStringTable.DecodeString(1694), String.Empty)
            .ToLowerInvariant();

        /// <summary>
        /// Get a hash 
        /// </summary>
        protected static string GetHash(string identifier) =>
            BitConverter.ToString(
                new SHA2Service().ComputeHash(Encoding.UTF8.GetBytes(identifier)))
            .Replace(EncodedStringTable.DecodeString(1694), String.Empty)
            .ToLowerInvariant();
        #endregion
    }
}
