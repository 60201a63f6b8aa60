/*
 * Signs and verifies byte buffers with an RSA key loaded from XML, using PKCS#1 signatures. The
 * buffer is hashed by the injected hash service, and that service's Name tells the formatter pair
 * which digest it was given. This object owns both the RSA provider and the hash service, and
 * Dispose releases them together. A signature only verifies with the same hash service and the
 * public part of the signing key.
 */
using MIVITIX.LIS.Cryptography.Hash;
using System;
using System.Security.Cryptography;

namespace MIVITIX.LIS.Cryptography.Signature
{
    /// <summary>
    /// Firmado digital y verificación digital de firma usando el algoritmo RSA.
    /// </summary>
    public class RSADigitalSignatureService : IDigitalSignatureService, IDisposable
    {
        private readonly AsymmetricAlgorithm _algorithm;
        private readonly IHashService _service;

        /// <summary>
        /// Firmado digital y verificación digital de firma usando el algoritmo RSA.
        /// </summary>
        /// <param name="algorithmXmlKey">XmlKey del algoritmo</param>
        /// <param name="service">Servicio de calculo hash</param>
        public RSADigitalSignatureService(string algorithmXmlKey, IHashService service)
        {
            if (algorithmXmlKey == null) throw new ArgumentNullException(nameof(algorithmXmlKey));

            this._algorithm = new RSACryptoServiceProvider();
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
            byte[] hash = _service.ComputeHash(buffer);
            RSAPKCS1SignatureFormatter formatter = new RSAPKCS1SignatureFormatter(_algorithm);
            // The hash service's Name is passed as the algorithm name. The PKCS#1 formatter must
            // recognise that name, and it decides which digest identifier goes into the signature.
            formatter.SetHashAlgorithm(_service.Name);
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
            byte[] hash = _service.ComputeHash(buffer);
            RSAPKCS1SignatureDeformatter deformatter = new RSAPKCS1SignatureDeformatter(_algorithm);
            // Must name the same algorithm as at signing, otherwise the check fails.
            deformatter.SetHashAlgorithm(_service.Name);

            // Returns false rather than throwing when the signature does not match.
            return deformatter.VerifySignature(hash, signature);
        }

        /// <summary>Dispose ;).</summary>
        public void Dispose()
        {
            _algorithm?.Dispose();
            // Also disposes the injected hash service, so callers hand it over and must not use it
            // afterwards.
            _service?.Dispose();
        }

        #endregion

    }
}
