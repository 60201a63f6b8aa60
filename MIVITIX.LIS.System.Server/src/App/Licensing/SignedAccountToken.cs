/*
 * Immutable pair of an account identifier and its signature string, both set once in the
 * constructor and exposed read-only. Neither value is validated, so a null signature is kept.
 */
using System;

namespace App.Licensing
{
    internal class SignedAccountToken
    {
        private readonly Guid _accountIdentifier;
        private readonly string _signature;

        public SignedAccountToken(Guid accountIdentifier, string signature)
        {
            _accountIdentifier = accountIdentifier;
            _signature = signature;
        }

        public Guid Identifier
        {
            get
            {
                return _accountIdentifier;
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
