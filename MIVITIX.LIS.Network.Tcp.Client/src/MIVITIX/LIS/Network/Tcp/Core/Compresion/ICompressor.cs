namespace MIVITIX.LIS.Network.Tcp.Core.Compresion
{
    /// <summary>
    /// Restores payloads that were compressed before they were stored or sent.
    /// </summary>
    public interface ICompressor
    {
        /// <summary>
        /// Returns the original bytes of a compressed payload.
        /// </summary>
        byte[] Decompress(byte[] payload);
    }
}
