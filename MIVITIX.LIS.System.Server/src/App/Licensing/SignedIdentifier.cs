/*
 * Immutable pair of a Guid identifier and a signature string, set in the constructor and only read
 * afterwards; the signature is stored unvalidated, even when null.
 */
using System;

namespace App.Licensing
{
    internal class SignedIdentifier
    {
        private readonly Guid _identifier;
        private readonly string _signature;

        public SignedIdentifier(Guid identifier, string signature)
        {
            _identifier = identifier;
            _signature = signature;
        }

        public Guid Identifier
        {
            get
            {
                return _identifier;
            }
        }

        public string Signature
        {
            get
            {
                return _signature;
            }
        }
    }
}
