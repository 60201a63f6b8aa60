using System;
using System.Collections.Generic;

using ClientInternal;
using MIVITIX.LIS.Network.Tcp.Client.Configurations;
using MIVITIX.LIS.Network.Tcp.Core.Handlers;

namespace MIVITIX.LIS.Network.Tcp.Client.Builders
{
    /// <summary>
    /// Builder for constructing custom Network Configurations
    /// </summary>
    // ReSharper disable once ClassNeverInstantiated.Global
    public class NetworkConfigurationBuilder : Builder<INetworkConfiguration>
    {
        /// <summary>
        /// Zero is the socket convention for no timeout, so by default reads wait indefinitely.
        /// </summary>
        private const int DEFAULT_RECEIVE_TIMEOUT = 0; // 0 -> infinity
        private const int DEFAULT_SEND_TIMEOUT = 0; // 0 -> infinity
        /// <summary>
        /// 1 &lt;&lt; 16 = 65536 bytes; the trailing note reads as a shift expression but only
        /// documents the value.
        /// </summary>
        private const int DEFAULT_RECEIVE_BUFFER_SIZE = 65536; // 1 << 16 - 64KB
        private const int DEFAULT_SEND_BUFFER_SIZE = 65536; // 1 << 16 - 64KB

        /// <summary>
        /// Nullable so Build can tell an explicit value, including an explicit 0, from one never
        /// set and fall back to the default.
        /// </summary>
        private int? _receiveTimeout;
        private int? _sendTimeout;
        private int? _receiveBufferSize;
        private int? _sendBufferSize;
        /// <summary>
        /// Not nullable: if KeepAlive is never called, Build yields false with a time and interval
        /// of 0, not the 3 minute and 10 second parameter defaults.
        /// </summary>
        private bool _keepAlive;
        private ulong _keepAliveTime;
        private ulong _keepAliveInterval;

        /// <summary>
        /// Readonly so the same list instance is the one handed to every configuration this builder
        /// builds.
        /// </summary>
        private readonly IList<InboundNetworkMessageEventHandler> _handlers;

        /// <summary>
        /// Creates a new builder with no registered handlers
        /// </summary>
        public NetworkConfigurationBuilder()
        {
            _handlers = new List<InboundNetworkMessageEventHandler>();
        }

        /// <summary>
        /// The amount of time in microseconds to await receiving data.
        /// Defaults to <b>0</b> (infinity)
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public NetworkConfigurationBuilder ReceiveTimeout(int timeout)
        {
            // No range check; a negative value is passed on unchanged.
            _receiveTimeout = timeout;
            return this;
        }

        /// <summary>
        /// The amount of time in microseconds to await sending data
        /// Defaults to <b>0</b> (infinity)
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public NetworkConfigurationBuilder SendTimeout(int timeout)
        {
            _sendTimeout = timeout;
            return this;
        }

        /// <summary>
        /// The amount of memory allocated in bytes to the receive buffer.
        /// Defaults to <b>65536</b> bytes (64KB)
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public NetworkConfigurationBuilder ReceiveBufferSize(int size)
        {
            // No range check; zero or negative sizes reach the configuration as given.
            _receiveBufferSize = size;
            return this;
        }

        /// <summary>
        /// Use the combination of keepAlive, keepAliveTime, and keepAliveInterval
        /// to determine when and if to send keep-alive packets, and what the
        /// extend of that sending will constitute. This only affects platforms other
        /// than Windows which will use the specific arguments to decide this,
        /// whereas all other platforms can simply use the keepAlive argument
        /// to decide whether to fall back to TCP Keepalive or not.
        ///
        /// <para>
        /// Defaults to:
        /// <br/>
        /// <b>keepAlive = false</b>
        /// <br/>
        /// <b>keepAliveTime = 3 minutes</b>
        /// <br/>
        /// <b>keepAliveInterval = <b>10 seconds</b></b></para>
        /// </summary>
        /// <param name="keepAlive"></param>
        /// <param name="keepAliveTime"></param>
        /// <param name="keepAliveInterval"></param>
        /// <returns></returns>
        public NetworkConfigurationBuilder KeepAlive(bool keepAlive,
            ulong keepAliveTime = 3*60*1000,
            ulong keepAliveInterval = 10*1000)
        {
            // All three are overwritten on every call, so a second call with only keepAlive resets
            // time and interval to the parameter defaults.
            _keepAlive = keepAlive;
            _keepAliveTime = keepAliveTime;
            _keepAliveInterval = keepAliveInterval;
            return this;
        }

        /// <summary>
        /// The amount of memory allocated in bytes to the send buffer.
        /// Defaults to <b>65536</b> bytes (64KB) 
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public NetworkConfigurationBuilder SendBufferSize(int size)
        {
            _sendBufferSize = size;
            return this;
        }

        /// <summary>
        /// Register an inbound network message event handler. All of these will be
        /// passed to the underlying <see cref="INetworkConfiguration"/>
        /// </summary>
        /// <param name="handler"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public NetworkConfigurationBuilder RegisterHandler(InboundNetworkMessageEventHandler handler)
        {
            // Null is rejected here so the handler list never holds a null entry.
            if (handler == null)
            {
                throw new ArgumentNullException();
            }

            // Duplicates are allowed; registering the same handler twice adds it twice.
            _handlers.Add(handler);
            return this;
        }

        /// <summary>
        /// Each call makes a new configuration, but all of them share the builder's handler list.
        /// </summary>
        internal override INetworkConfiguration Build()
        {
            // Fields left unset take the constants above: 0 for both timeouts and 65536 for both
            // buffer sizes.
            var networkConfiguration = new NetworkConfigurationValues
            {
                SendBufferSize = _sendBufferSize ?? DEFAULT_SEND_BUFFER_SIZE,
                SendTimeout = _sendTimeout ?? DEFAULT_SEND_TIMEOUT,
                ReceiveBufferSize = _receiveBufferSize ?? DEFAULT_RECEIVE_BUFFER_SIZE,
                ReceiveTimeout = _receiveTimeout ?? DEFAULT_RECEIVE_TIMEOUT,
                KeepAlive = _keepAlive,
                KeepAliveTime = _keepAliveTime,
                KeepAliveInterval = _keepAliveInterval,
                MessagePayloadHandlers = _handlers
            };
            return networkConfiguration;
        }
    }
}
