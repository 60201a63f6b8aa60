/*
 * Hands out a new TcpClient per call, each bound locally to the stored address and port.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace ClientInternal
{
    internal class IPAddressTcpClientFactory : ITcpClientProvider
    {
        private readonly IPAddress _address;
        private readonly int _port;

        public IPAddressTcpClientFactory(IPAddress address, int port)
        {
            // A null address fails here at construction, not later in GetTcpClient.
            _address = address ?? throw new ArgumentNullException(nameof(address));
            // The port is stored as given, so an out-of-range value surfaces only when
            // GetTcpClient builds the IPEndPoint.
            _port = port;
        }

        public TcpClient GetTcpClient() =>
            new TcpClient(new IPEndPoint(_address, _port));
    }
}
