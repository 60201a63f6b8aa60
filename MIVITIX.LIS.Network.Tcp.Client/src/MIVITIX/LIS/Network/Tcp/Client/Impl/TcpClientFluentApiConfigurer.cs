/*
 * Collects settings for one ManagedTcpClient that the chosen constructor creates up front, and
 * copies the network configuration onto it in Build. If Network was never called, Build falls back
 * to a configuration from an untouched builder. Build returns that same client every time, so
 * repeated calls hand out one shared object.
 */
using System;
using System.Net;
using System.Net.Sockets;
using ClientInternal;
using MIVITIX.LIS.Network.Tcp.Client.Configurations;
using MIVITIX.LIS.Network.Tcp.Client.Builders;

namespace MIVITIX.LIS.Network.Tcp.Client.Impl
{
    public class TcpClientFluentApiConfigurer {

        private readonly ManagedTcpClient _client;
        private INetworkConfiguration _network;

        internal TcpClientFluentApiConfigurer() => _client = new ManagedTcpClient();

        internal TcpClientFluentApiConfigurer(IPEndPoint endpoint) =>
            _client = new ManagedTcpClient(endpoint);

        internal TcpClientFluentApiConfigurer(IPAddress address, int port) =>
            _client = new ManagedTcpClient(address, port);

        internal TcpClientFluentApiConfigurer(AddressFamily family) =>
            _client = new ManagedTcpClient(family);

        public TcpClientFluentApiConfigurer Network(
            Action<NetworkConfigurationBuilder> configurer)
        {
            if (configurer == null)
                throw new ArgumentNullException(nameof(configurer));
            var builder = new NetworkConfigurationBuilder();
            // If the callback throws, the next line never runs and any earlier _network is kept.
            configurer(builder);
            // Each Network call replaces the previous configuration entirely, so settings are not
            // merged across calls.
            _network = builder.Build();
            return this;
        }

        public ITcpClient Build()
        { 
            if (_network == null)
                _network = new NetworkConfigurationBuilder().Build();
            _client.KeepAlive = _network.KeepAlive;
            _client.KeepAliveTime = _network.KeepAliveTime;
            _client.KeepAliveInterval = _network.KeepAliveInterval;
            _client.MessagePayloadHandlers = _network.MessagePayloadHandlers;
            return _client;
        }
    }
}
