/*
 * Contract for hash services that hash a whole buffer, a slice of one, or a stream, and that
 * report a name.
 */
using System;
using System.IO;

namespace MIVITIX.LIS.Cryptography.Hash
{
    public interface IHashService : IDisposable
    {
        string Name { get; }

        byte[] ComputeHash(byte[] buffer);

        byte[] ComputeHash(byte[] buffer, int offset, int count);

        byte[] ComputeHash(Stream inputStream);
    }
}
