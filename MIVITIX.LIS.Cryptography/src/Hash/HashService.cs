/*
 * Wraps one HashAlgorithm supplied by a derived class and forwards every hash request to it, so
 * each subclass only chooses the algorithm and its Name. All three ComputeHash overloads share
 * that single instance. The instance is created in the subclass constructor and lives until
 * Dispose releases it, so no hash call should follow Dispose.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace MIVITIX.LIS.Cryptography.Hash
{
    /// <summary>
    /// Servicio para realizar el calculo hash.
    /// </summary>
    public abstract class HashService : IHashService, IDisposable
    {
        /// <summary>
        /// Owned by this service: set once in the constructor and released only in Dispose.
        /// </summary>
        private readonly HashAlgorithm _algorithm;
        
        /// <summary>
        /// Servicio para realizar el calculo hash.
        /// </summary>
        /// <param name="algorithm">Algoritmo</param>
        protected HashService(HashAlgorithm algorithm)
        {
            // A null algorithm is rejected here, so the forwarding methods below need no null
            // check of their own.
            this._algorithm = algorithm ?? throw new ArgumentNullException(nameof(algorithm));
        }

        /// <summary>
        /// Obtiene el nombre del algoritmo.
        /// </summary>
        public abstract string Name { get; }

        #region Implementation of IHashService

        /// <summary>
        /// Computes the hash value for the specified input buffer.
        /// </summary>
        /// <param name="buffer">The input segment to compute the hash code for.</param>
        /// <returns>The computed hash code.</returns>
        public byte[] ComputeHash(byte[] buffer)
        {
            return _algorithm.ComputeHash(buffer);
        }

        /// <summary>
        /// Computes the hash value for the specified input buffer.
        /// </summary>
        /// <param name="buffer">The input segment to compute the hash code for.</param>
        /// <param name="offset"> The offset into the byte segment where stream data begins.</param>
        /// <param name="count">The number of bytes to be read from the segment.</param>
        /// <returns>The computed hash code.</returns>
        public byte[] ComputeHash(byte[] buffer, int offset, int count)
        {
            // Hashes only the slice starting at offset; for example, offset 2 and count 3 hash
            // bytes 2, 3 and 4 of buffer.
            return _algorithm.ComputeHash(buffer, offset, count);
        }

        /// <summary>
        /// Computes the hash value for the specified input stream.
        /// </summary>
        /// <param name="inputStream">he input stream to use for computing the hash code.</param>
        /// <returns>The computed hash code.</returns>
        public byte[] ComputeHash(Stream inputStream)
        {
            // Reads the stream from its current position to its end.
            return _algorithm.ComputeHash(inputStream);
        }

        /// <summary>
        /// Post desctrucción del objeto 
        /// </summary>
        public void Dispose()
        {
            // Releases the wrapped algorithm, after which this service can no longer hash.
            _algorithm.Dispose();
        }

        #endregion
    }
}
