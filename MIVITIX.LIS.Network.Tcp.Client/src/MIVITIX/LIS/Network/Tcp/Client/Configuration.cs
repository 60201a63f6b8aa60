/*
 * Entry points of the fluent setup. Each With overload creates a fresh
 * TcpClientFluentApiConfigurer whose managed client is made from the given address and port,
 * endpoint or address family, or with defaults.
 */
using System;
using System.Net;
using System.Net.Sockets;
using ClientInternal;
using MIVITIX.LIS.Network.Tcp.Client.Impl;

namespace MIVITIX.LIS.Network.Tcp.Client
{
    public static class Configuration
    {
        public static TcpClientFluentApiConfigurer With() =>
            new TcpClientFluentApiConfigurer();

        public static TcpClientFluentApiConfigurer With(IPAddress address, int port)
        {
            if (address == null)
                throw new ArgumentNullException(nameof(address));
            // Accepts 0 through 65535, so 80 passes while -1 or 65536 throws before any configurer
            // exists.
            if (port < 0 || port > 65535)
                throw new ArgumentOutOfRangeException(ErrorMessages.PortOutOfRange);
            return new TcpClientFluentApiConfigurer(address, port);
        }

        public static TcpClientFluentApiConfigurer With(IPEndPoint endpoint) =>
            new TcpClientFluentApiConfigurer(endpoint);

        public static TcpClientFluentApiConfigurer With(AddressFamily family) =>
            new TcpClientFluentApiConfigurer(family);
    }
}
