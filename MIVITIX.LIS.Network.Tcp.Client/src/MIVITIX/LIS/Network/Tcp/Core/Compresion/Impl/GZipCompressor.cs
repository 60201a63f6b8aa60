using System.IO;
using System.IO.Compression;

namespace MIVITIX.LIS.Network.Tcp.Core.Compresion.Impl
{
    /// <summary>
    /// GZip compressor.
    /// </summary>
    public class GZipCompressor : ICompressor
    {
        /// <summary>
        /// Returns the original bytes of a GZip-compressed payload.
        /// </summary>
        public byte[] Decompress(byte[] payload)
        {
            using (var input = new GZipStream(new MemoryStream(payload), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
