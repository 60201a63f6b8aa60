/*
 * Contract for a reversible byte-array transformation used by every encryption service here.
 */
namespace MIVITIX.LIS.Cryptography.Encryption
{
    public interface ICryptoService
    {
        byte[] Encrypt(byte[] payload);

        byte[] Decrypt(byte[] payload);
    }
}
