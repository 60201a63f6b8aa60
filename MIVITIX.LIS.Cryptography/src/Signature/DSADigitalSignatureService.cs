/*
 * Signs and verifies byte buffers with a DSA key loaded from XML. The buffer is first hashed by
 * the injected hash service, and then that hash is signed or checked by the DSA formatter pair.
 * This object owns both the DSA provider and the hash service, and Dispose releases them together.
 * Verification only succeeds when the same hash service and the public part of the signing key are
 * used.
 */
using MIVITIX.LIS.Cryptography.Hash;
using System;
using System.Security.Cryptography;

namespace MIVITIX.LIS.Cryptography.Signature
{
    /// <summary>
    /// Firmado digital y verificación digital de firma usando el algoritmo DSA.
    /// </summary>
    public class DSADigitalSignatureService : IDigitalSignatureService, IDisposable
    {
        private readonly AsymmetricAlgorithm _algorithm;
        private readonly IHashService _service;

        /// <summary>
        /// Firmado digital y verificación digital de firma usando el algoritmo DSA.
        /// </summary>
        /// <param name="algorithmXmlKey">XmlKey del algoritmo</param>
        /// <param name="service">Servicio de calculo hash</param>
        public DSADigitalSignatureService(string algorithmXmlKey, IHashService service)
        {
            if (algorithmXmlKey == null) throw new ArgumentNullException(nameof(algorithmXmlKey));

            this._algorithm = new DSACryptoServiceProvider();
            // The XML decides what this instance can do: a public-only key allows Verify, while
            // Sign needs the private parameters.
            this._algorithm.FromXmlString(algorithmXmlKey);

            this._service = service ?? throw new ArgumentNullException(nameof(service));
        }

        #region Implementation of IDigitalSignatureService

        /// <summary>
        /// Firmado digital del buffer.
        /// </summary>
        /// <param name="buffer">Información</param>
        /// <returns>Información firmada</returns>
        public byte[] Sign(byte[] buffer)
        {
            // Only the hash is signed, never the raw buffer.
            byte[] hash = _service.ComputeHash(buffer);
            DSASignatureFormatter formatter = new DSASignatureFormatter(_algorithm);
            // Sign and Verify both name SHA1 as the hash algorithm, so the two stay consistent
            // with each other.
            formatter.SetHashAlgorithm("SHA1");
            return formatter.CreateSignature(hash);
        }

        /// <summary>
        /// Verifica la información firmada.
        /// </summary>
        /// <param name="buffer">Información original</param>
        /// <param name="signature">Información firmada</param>
        /// <returns>Si la información es verificada digitalmente</returns>
        public bool Verify(byte[] buffer, byte[] signature)
        {
            // The hash is recomputed with the same service as in Sign, so any change to the buffer
            // changes the hash and verification returns false.
            byte[] hash = _service.ComputeHash(buffer);
            DSASignatureDeformatter deformatter = new DSASignatureDeformatter(_algorithm);
            deformatter.SetHashAlgorithm("SHA1");

            return deformatter.VerifySignature(hash, signature);
        }

        /// <summary>Dispose ;).</summary>
        public void Dispose()
        {
            // Also disposes the injected hash service, so callers hand it over and must not use it
            // afterwards.
            _algorithm?.Dispose();
            _service?.Dispose();
        }

        #endregion

    }
}
