/*
 * Returns a fresh TcpClient per call via its parameterless constructor.
 */
using System.Net.Sockets;

namespace ClientInternal
{
    internal class DefaultTcpClientFactory : ITcpClientProvider
    {
        public TcpClient GetTcpClient() => new TcpClient();
    }
}
