/*
 * Declares an internal contract through which code obtains a TcpClient instance.
 */
using System.Net.Sockets;

namespace ClientInternal
{
    internal interface ITcpClientProvider
    {
        TcpClient GetTcpClient();
    }
}
