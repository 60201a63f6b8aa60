/*
 * Contract for services that sign a buffer and later check a signature against it.
 */
using System;

namespace MIVITIX.LIS.Cryptography.Signature
{
    public interface IDigitalSignatureService : IDisposable
    {
        byte[] Sign(byte[] buffer);

        bool Verify(byte[] buffer, byte[] signature);
    }
}
