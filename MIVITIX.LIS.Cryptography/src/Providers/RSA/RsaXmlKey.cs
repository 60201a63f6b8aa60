/*
 * Holds the two XML forms of one RSA key as immutable strings: the public-only form and the full
 * form with private parameters.
 */
using System;

namespace MIVITIX.LIS.Cryptography.Providers.RSA
{
    /// <summary>
    /// Clave pública y private del algoritmo <see cref="RSA"/>
    /// </summary>
    public class RsaXmlKey
    {
        private readonly string _publicXmlKey;
        private readonly string _privateXmlKey;

        /// <summary>
        /// Internal, so only this assembly builds instances, and both strings must be non-null.
        /// </summary>
        internal RsaXmlKey(string publicXmlKey, string privateXmlKey)
        {
            _publicXmlKey = publicXmlKey ?? throw new ArgumentNullException(nameof(publicXmlKey));
            _privateXmlKey = privateXmlKey ?? throw new ArgumentNullException(nameof(privateXmlKey));
        }

        /// <summary>XmlKey Pública</summary>
        public string PublicXmlKey => _publicXmlKey;

        /// <summary>XmlKey Privada</summary>
        public string PrivateXmlKey => _privateXmlKey;
    }
}
