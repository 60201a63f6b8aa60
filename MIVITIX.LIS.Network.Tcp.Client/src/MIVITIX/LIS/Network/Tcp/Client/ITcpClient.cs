using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using MIVITIX.LIS.Network.Tcp.Core;

namespace MIVITIX.LIS.Network.Tcp.Client
{

    /// <summary>
    /// Core <see cref="TcpClient"/> interface
    /// </summary>
    /// <remarks>
    /// Connections must a re-established from here
    /// </remarks>
    public interface ITcpClient
    {
        /// <summary>
        /// Whether we are connected to a remote server via TCP or not
        /// </summary>
        bool IsConnected { get; }
        /// <summary>
        /// Only a getter is declared; nothing in this contract sets or explains the value.
        /// </summary>
        bool Polling { get; }

        /// <summary>
        /// Connect to the desired remote server
        /// </summary>
        /// <param name="endpoint"></param>
        /// <remarks>
        /// This call is synchronous
        /// </remarks>

        // ReSharper disable once UnusedMember.Global
        void Connect(IPEndPoint endpoint);

        /// <summary>
        /// Connect to the desired remote server
        /// </summary>
        /// <param name="address"></param>
        /// <param name="port"></param>
        /// <remarks>
        /// This call is synchronous
        /// </remarks>
        void Connect(IPAddress address, int port);

        /// <summary>
        /// Connect to the desired remote server
        /// </summary>
        /// <param name="remoteConfigHost">The TCP Hostname or IP Address</param>
        /// <param name="remoteConfigPort">The TCP Port Number</param>
        /// <remarks>
        /// This call is synchronous
        /// </remarks>
        bool Connect(string remoteConfigHost, int remoteConfigPort);

        /// <summary>
        /// Terminate a connection
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Terminate a connection asynchronously
        /// </summary>
        Task DisconnectAsync();

        /// <summary>
        /// Send a message payload forwards - across the network
        /// </summary>
        /// <param name="payload"></param>
        /// <remarks>
        /// This call is synchronous
        /// </remarks>
        bool Send(byte[] payload);

        /// <summary>
        /// Send a message payload forwards - across the network asynchronously
        /// </summary>
        /// <param name="payload"></param>
        /// <param name="token"></param>
        /// <remarks>
        /// This call is asynchronous
        /// </remarks>
        Task<bool> SendAsync(byte[] payload, CancellationToken token);

        /// <summary>
        /// Read queued data synchronously
        /// </summary>
        /// <remarks>
        /// This call is synchronous
        /// </remarks>
        IEnumerable<NetworkMessagePayload> Read();

        /// <summary>
        /// Read queued data asynchronously
        /// </summary>
        /// <remarks>
        /// This call is asynchronous
        /// </remarks>
        Task<IEnumerable<NetworkMessagePayload>> ReadAsync(CancellationToken token);
    }
}
