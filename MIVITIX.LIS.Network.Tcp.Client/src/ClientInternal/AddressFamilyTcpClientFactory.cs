/*
 * Hands out a new TcpClient per call, each built for the address family given at construction.
 */
using System.Net.Sockets;

namespace ClientInternal
{
    internal class AddressFamilyTcpClientFactory : ITcpClientProvider
    {
        private readonly AddressFamily _family;

        public AddressFamilyTcpClientFactory(AddressFamily family) =>
            _family = family;

        public TcpClient GetTcpClient() => new TcpClient(_family);
    }
}
