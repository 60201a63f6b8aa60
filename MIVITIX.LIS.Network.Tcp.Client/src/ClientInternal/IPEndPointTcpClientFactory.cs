/*
 * Hands out a new TcpClient per call, each bound to the same local endpoint; a null endpoint is
 * rejected at construction.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace ClientInternal
{
    internal class IPEndPointTcpClientFactory : ITcpClientProvider
    {
        private readonly IPEndPoint _endpoint;

        public IPEndPointTcpClientFactory(IPEndPoint endpoint) =>
            _endpoint = endpoint ?? throw new ArgumentNullException(nameof(endpoint));

        public TcpClient GetTcpClient() => new TcpClient(_endpoint);
    }
}
