/*
 * Runs several crypto services as one pipeline. Encryption feeds each service's output into the
 * next, in array order. Decryption walks the same services backwards, so each layer is undone in
 * the reverse order it was applied.
 */
using System;
using System.Linq;

namespace MIVITIX.LIS.Cryptography.Encryption
{
    public class ChainCryptoService : ICryptoService
    {
        private readonly ICryptoService[] _services;

        public ChainCryptoService(params ICryptoService[] services)
        {
            if (services == null)
            {
                throw new ArgumentNullException(nameof(services));
            }

            // A single service would be a plain pass-through wrapper, so at least two are
            // required.
            if (services.Length <= 1)
            {
                throw new InvalidOperationException("Chaining crypto services require more than 1 service");
            }

            _services = services;
        }

        public byte[] Encrypt(byte[] payload)
        {
            // The null seed makes the first service receive the original payload; every later
            // service gets the previous output, e.g. A then B gives B(A(payload)).
            return _services.Aggregate((byte[]) null, (prev, srv) => srv.Encrypt(prev ?? payload));
        }

        public byte[] Decrypt(byte[] payload)
        {
            // Reversing undoes the last layer first: for A then B, B decrypts before A.
            return _services.Reverse().Aggregate((byte[]) null, (prev, srv) => srv.Decrypt(prev ?? payload));
        }
    }
}
