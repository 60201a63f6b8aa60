/*
 * Plain settings object that XmlSerializer reads and writes: Key and IV hold Base64 text, and
 * Padding holds a PaddingMode name.
 */
using System.Xml.Serialization;

namespace MIVITIX.LIS.Cryptography.Encryption.Symmetric.AES.Impl
{
    public class Rijndael
    {
        private string _key;
        private string _iv;
        private string _padding;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances.
        /// </summary>
        public Rijndael()
        {
        }

        public string Key
        {
            get => _key;
            set => _key = value;
        }

        public string IV
        {
            get => _iv;
            set => _iv = value;
        }

        public string Padding
        {
            get => _padding;
            set => _padding = value;
        }
    }
}
