using System.Collections.Generic;

using MIVITIX.LIS.Network.Tcp.Core.Handlers;

namespace MIVITIX.LIS.Network.Tcp.Client.Configurations
{

    /// <summary>
    /// Provides Network Configuration for TCP Client
    /// </summary>
    public interface INetworkConfiguration
    {
        /// <summary>
        /// The amount of time in microseconds to await receiving data
        /// </summary>
        int ReceiveTimeout { get; }

        /// <summary>
        /// The amount of time in microseconds to await sending data
        /// </summary>
        int SendTimeout { get; }
    
        /// <summary>
        /// The amount of memory allocated in bytes to the receive buffer
        /// </summary>
        int ReceiveBufferSize { get; }
    
        /// <summary>
        /// The amount of memory allocated in bytes to the send buffer
        /// </summary>
        int SendBufferSize { get; }
    
        /// <summary>
        /// Keep the connection active and alive. Use TCP keep-alive on non-Windows platforms
        /// </summary>
        bool KeepAlive { get; }

        /// <summary>
        /// The amount of time to wait before sending a keep-alive packet (Windows only)
        /// </summary>
        ulong KeepAliveTime { get; }

        /// <summary>
        /// The amount of time to wait between retransmitting a keep-alive packet (Windows only)
        /// </summary>
        ulong KeepAliveInterval { get; }

        /// <summary>
        /// An enumerable containing message payload handlers that the <see cref="INetworkConfiguration"/>
        /// will register internally
        /// </summary>
        IEnumerable<InboundNetworkMessageEventHandler> MessagePayloadHandlers { get; set; }
    }
}

namespace ClientInternal
{
    using System.Collections.Generic;

    using MIVITIX.LIS.Network.Tcp.Client.Configurations;
    using MIVITIX.LIS.Network.Tcp.Core.Handlers;

    /// <summary>
    /// Value holder produced only by the builder; setters are internal so callers outside the
    /// assembly see the configuration as read-only, except for the handler list.
    /// </summary>
    internal class NetworkConfigurationValues : INetworkConfiguration
    {
        /// <summary>
        /// Every value is filled in by Build; defaults are applied there, so nothing here is ever
        /// left unset by the builder.
        /// </summary>
        public int ReceiveTimeout { get; internal set; }
        public int SendTimeout { get; internal set; }
        public int ReceiveBufferSize { get; internal set; }
        public int SendBufferSize { get; internal set; }
        public bool KeepAlive { get; internal set; }
        public ulong KeepAliveTime { get; internal set; }
        public ulong KeepAliveInterval { get; internal set; }
        /// <summary>
        /// Set to the builder's own list, not a copy, so handlers registered on the builder after
        /// Build still show up here.
        /// </summary>
        public IEnumerable<InboundNetworkMessageEventHandler> MessagePayloadHandlers { get; set; }
    }
}
