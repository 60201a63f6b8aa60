using System.Net;

namespace MIVITIX.LIS.Network.Tcp.Core
{
    /// <summary>
    /// One block of bytes read from a TCP connection, with the endpoints it travelled between.
    /// </summary>
    public class NetworkMessagePayload
    {
        /// <summary>
        /// Creates a payload read on the connection between <paramref name="localEndPoint"/> and <paramref name="remoteEndPoint"/>.
        /// </summary>
        public NetworkMessagePayload(EndPoint localEndPoint, EndPoint remoteEndPoint, byte[] payload)
        {
            LocalEndPoint = localEndPoint;
            RemoteEndPoint = remoteEndPoint;
            Payload = payload;
        }

        /// <summary>
        /// The local endpoint of the connection
        /// </summary>
        public EndPoint LocalEndPoint { get; }

        /// <summary>
        /// The remote endpoint of the connection
        /// </summary>
        public EndPoint RemoteEndPoint { get; }

        /// <summary>
        /// The bytes read
        /// </summary>
        public byte[] Payload { get; }
    }
}
