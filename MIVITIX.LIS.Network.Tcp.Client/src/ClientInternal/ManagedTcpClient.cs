using MIVITIX.LIS.Network.Tcp.Client;
using MIVITIX.LIS.Network.Tcp.Core;
using MIVITIX.LIS.Network.Tcp.Core.Exceptions;
using MIVITIX.LIS.Network.Tcp.Core.Extensions;
using MIVITIX.LIS.Network.Tcp.Core.Handlers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace ClientInternal
{
    /// <summary>
    /// Provides client connections for TCP network services.
    /// </summary>
    class ManagedTcpClient
        : ITcpClient
    {
        #region Fields

        /// <summary>
        /// Contains the instance, which is used for establishes a TCP connection. 
        /// </summary>
        TcpClient client;

        /// <summary>
        /// The <see cref="System.Net.Sockets.NetworkStream"/> of the <see cref="ManagedTcpClient.client"/>.
        /// </summary>
        NetworkStream stream;

        /// <summary>
        /// Contains the client configuration, which is used for establishes a TCP connection.
        /// </summary>
        readonly ITcpClientProvider clientProvider;

        /// <summary>
        /// Contains the <see cref="System.Threading.CancellationTokenSource"/> for cancellation of client socket polling.
        /// </summary>
        CancellationTokenSource pollingCancellation;

        /// <summary>
        /// Contains <see cref="System.Threading.Tasks.Task"/> to polling the client socket.
        /// </summary>
        Task pollingTask;

        /// <summary>
        /// Contains the value of the <see cref="ManagedTcpClient.KeepAlive"/> property.
        /// </summary>
        bool keepAlive;

        /// <summary>
        /// Contains the value of the <see cref="ManagedTcpClient.KeepAliveTime"/> property.
        /// </summary>
        ulong keepAliveTime;

        /// <summary>
        /// Contains the value of the <see cref="ManagedTcpClient.KeepAliveInterval"/> property.
        /// </summary>
        ulong keepAliveInterval;
        
        /// <summary>
        /// Contains the value of the <see cref="ManagedTcpClient.Polling"/> property.
        /// </summary>
        bool polling = false;

        /// <summary>
        /// Contains the value of the <see cref="ManagedTcpClient.MessagePayloadHandlers"/> property.
        /// </summary>
        IEnumerable<InboundNetworkMessageEventHandler> messagePayloadHandlers;

        #endregion

        /// <summary>
        /// Loack for threadsafing of checking connection using <see cref="ManagedTcpClient.IsConnected"/> property.
        /// </summary>
        readonly object connectionCheckLock = new object();

        /// <summary>
        /// Loack for threadsafing of connection using <see cref="ManagedTcpClient.Connect(string,int)"/> method.
        /// </summary>
        readonly object connectLock = new object();

        /// <summary>
        /// Loack for threadsafing of disconnection using <see cref="ManagedTcpClient.Disconnect"/> method.
        /// </summary>
        readonly object disconnectLock = new object();

        /// <summary>
        /// Loack for threadsafing of sending using <see cref="ManagedTcpClient.Send(byte[])"/> method.
        /// </summary>
        readonly object sendLock = new object();

        /// <summary>
        /// Loack for threadsafing of reading using <see cref="ManagedTcpClient.Read"/> method.
        /// </summary>
        readonly object readLock = new object();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagedTcpClient"/> class. 
        /// </summary>
        internal ManagedTcpClient()
        {
            clientProvider = new DefaultTcpClientFactory();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ManagedTcpClient"/> class.
        /// </summary>
        /// <param name="endpoint">
        /// An <see cref="System.Net.IPEndPoint"/> that represents the host and port to connect to.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// # <paramref name="endpoint"/> is null.
        /// </exception>
        internal ManagedTcpClient(IPEndPoint endpoint)
        {
            if (endpoint == null)
                throw new ArgumentNullException(nameof(endpoint));

            clientProvider = new IPEndPointTcpClientFactory(endpoint);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ManagedTcpClient"/> class.
        /// </summary>
        /// <param name="family">
        /// One of the <see cref="System.Net.Sockets.AddressFamily"/> values that represents the address family of the server.
        /// </param>
        internal ManagedTcpClient(AddressFamily family)
        {
            clientProvider = new AddressFamilyTcpClientFactory(family);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ManagedTcpClient"/> class.
        /// </summary>
        /// <param name="address">
        /// An <see cref="System.Net.IPAddress"/> that represents a server IP address.
        /// </param>
        /// <param name="port">
        /// An <see cref="System.Int32"/> that represents a server port. Allowed range is 1-65535.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// # <paramref name="address"/> is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// # <paramref name="port"/> is out of range.
        /// </exception>
        internal ManagedTcpClient(IPAddress address, int port)
        {
            if (address == null)
                throw new ArgumentNullException(nameof(address));
            if (port <= 0 || port > 65535)
                throw new ArgumentException();

            clientProvider = new IPAddressTcpClientFactory(address, port);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a <see cref="System.Boolean"/> value, which indicates whether <see cref="ManagedTcpClient"/> uses keep-alives.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return keepAlive;
            }
            set
            {
                keepAlive = value;
            }
        }
        /// <summary>
        /// Gets or sets a <see cref="System.UInt64"/> value, which indicates the timeout in milliseconds with no activity until the first keep-alive packet is sent.
        /// </summary>
        public ulong KeepAliveTime
        {
            get
            {
                return keepAliveTime;
            }
            set
            {
                keepAliveTime = value;
            }
        }
        /// <summary>
        /// Gets or sets a <see cref="System.UInt64"/> value, which indicates the interval in milliseconds between when successive keep-alive packets are sent if no acknowledgement is received. 
        /// </summary>
        public ulong KeepAliveInterval
        {
            get
            {
                return keepAliveInterval;
            }
            set
            {
                keepAliveInterval = value;
            }
        }

        /// <summary>
        /// Gets a <see cref="System.Boolean"/> value, which indicates whether <see cref="ManagedTcpClient"/> polling connection.
        /// </summary>
        public bool Polling
        {
            get
            {
                return polling;
            }
            private set
            {
                polling = value;
            }
        }
        /// <summary>
        /// Gets or sets payload handlers of <see cref="MIVITIX.LIS.Network.Tcp.Core.Handlers.InboundNetworkMessageEventHandler"/>. Used for detect inputted payloads.
        /// </summary>
        public IEnumerable<InboundNetworkMessageEventHandler> MessagePayloadHandlers
        {
            get
            {
                return messagePayloadHandlers;
            }
            set
            {
                messagePayloadHandlers = value;
            }
        }
        /// <summary>
        /// Gets a <see cref="System.Boolean"/> value, which indicates whether <see cref="ManagedTcpClient"/> is connected to the remote server.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // Both checks run under this lock; a null client throws here and the catch reports
                // it as not connected.
                Monitor.Enter(connectionCheckLock);
                try
                {
                    // The socket-level flag is checked first; if the socket was already seen as
                    // closed, the client-level flag is never consulted.
                    if (!client.Client.Connected)
                        return false;

                    // Polling is true only while this getter runs; the finally always resets it to
                    // false, so outside a check it always reads false.
                    Polling = true;

                    return client.Connected;
                }
                catch (Exception)
                {
                    // Any failure, including a client that was never created or was already
                    // disconnected, counts as not connected instead of propagating.
                    return false;
                }
                finally
                {
                    Polling = false;

                    Monitor.Exit(connectionCheckLock);
                }
            }
        }

        #endregion

        #region Connection

        /// <summary>
        /// Connect the client to a remote TCP host using the specified host name and port number.
        /// </summary>
        /// <param name="host">The host name to connect to.</param>
        /// <param name="port">The port number to connect to.</param>
        /// <returns>TRUE if successfully, otherwise FALSE.</returns>
        /// <exception cref="System.InvalidOperationException"></exception>
        public bool Connect(string host, int port)
        {
            lock (connectLock)
            {
                if (!IsConnected)
                {
                    IPAddress address = default(IPAddress);

                    // Only a literal IP address is accepted; a host name is not resolved and
                    // raises InvalidOperationException.
                    if (!IPAddress.TryParse(host, out address))
                        throw new InvalidOperationException();

                    try
                    {
                        Connect(address, port);
                    }
                    catch (Exception ex)
                    {
                        // One retry after a full Disconnect, so the retry runs on a fresh client
                        // from the provider rather than the failed one.
                        if (TryReconnect(address, port))
                            return true;

                        else
                            throw new NetworkException(ex.Message, ex.InnerException);
                    }
                }

                // Also returns true when already connected, without touching the existing
                // connection.
                return true;
            }
        }
        /// <summary>
        /// Attempts to reconnect.
        /// </summary>
        /// <param name="address">An <see cref="System.Net.IPAddress"/> that represents a server IP address.</param>
        /// <param name="port">An <see cref="System.Int32"/> that represents a server port. Allowed range is 1-65535.</param>
        /// <returns>TRUE if successfully, otherwise FALSE.</returns>
        bool TryReconnect(IPAddress address, int port)
        {
            try
            {
                // Disconnect nulls the client so the following Connect asks the provider for a new
                // one.
                Disconnect();
                Connect(address, port);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Connect the client to a remote TCP host using the specified port number. The client is connected by an <see cref="System.Net.IPEndPoint"/> instance.
        /// </summary>
        /// <param name="endpoint">
        /// An <see cref="System.Net.IPEndPoint"/> that represents the host and port to connect to.
        /// </param>
        public void Connect(IPEndPoint endpoint)
        {
            if (endpoint == null)
                throw new ArgumentNullException(nameof(endpoint));

            // A client left over from an earlier call is reused; only after Disconnect is a new
            // one created.
            if (client == null)
                client = clientProvider.GetTcpClient();

            // Connecting an already connected client is rejected instead of reconnecting it.
            if (client.Connected)
                throw new NetworkException(ErrorMessages.ClientBadPipe, null);

            try
            {
                client.Connect(endpoint);
                // Keep-alive is applied after the connect, so changing KeepAlive, KeepAliveTime or
                // KeepAliveInterval later has no effect until the next connect.
                client.Client.SetKeepAlive(KeepAlive,
                                           KeepAliveTime, KeepAliveInterval);
                // The stream is assigned before the polling task starts, since the task reads it.
                stream = client.GetStream();
                // Background polling starts only if at least one handler is registered.
                if (MessagePayloadHandlers.Any())
                {
                    pollingCancellation = new CancellationTokenSource();
                    // The loop keeps its own token, since Disconnect cancels the source and drops
                    // it; the loop then ends, so a later Connect starts the only loop.
                    CancellationToken token = pollingCancellation.Token;
                    pollingTask = Task.Run(async () =>
                    {
                        while (!token.IsCancellationRequested)
                        {
                            // Each pass drains whatever data is available, hands every payload to
                            // every handler in order, then waits one second, so delivery can lag
                            // arrival by up to about a second.
                            foreach (NetworkMessagePayload payload in Read())
                                foreach (InboundNetworkMessageEventHandler handler in MessagePayloadHandlers)
                                    handler(payload);

                            await Task.Delay((int)TimeSpan.FromSeconds(1).TotalMilliseconds, token);
                        }
                    }, token);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including argument checks inside the client, surfaces as
                // NetworkException.
                throw new NetworkException(ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// Connect the client to a remote TCP host using the specified IP address and port number.
        /// </summary>
        /// <param name="address">
        /// An <see cref="System.Net.IPAddress"/> that represents a server IP address.
        /// </param>
        /// <param name="port">
        /// An <see cref="System.Int32"/> that represents a server port. Allowed range is 1-65535.
        /// </param>
        /// <exception cref="System.ArgumentNullException"></exception>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        public void Connect(IPAddress address, int port)
        {
            if (address == null) throw new ArgumentNullException(nameof(address));
            // Port 0 passes this check, unlike the constructor, which requires 1-65535.
            if (port < 0 || port > 65535) throw new ArgumentOutOfRangeException(ErrorMessages.PortOutOfRange);

            IPEndPoint endpoint = new IPEndPoint(address, port);
            Connect(endpoint);
        }

        /// <summary>
        /// Close the remote TCP host connection and releases the <see cref="System.Net.Sockets.NetworkStream"/>, <see cref="ManagedTcpClient.client"/> and <see cref="ManagedTcpClient.stream"/> instances.
        /// </summary>
        public void Disconnect()
        {
            lock (disconnectLock)
            {
                // Polling is cancelled before the client is closed, so the polling loop ends (or its
                // pending start is abandoned) first.
                pollingCancellation?.Cancel();
                pollingCancellation?.Dispose();
                pollingCancellation = null;
                client?.Close();
                // Nulling the client and stream lets a later Connect build a fresh client and
                // makes Send fail until then.
                client = null;
                stream?.Dispose();
                stream = null;
            }
        }
        /// <summary>
        /// Asynchronous close the remote TCP host connection and releases the <see cref="System.Net.Sockets.NetworkStream"/>, <see cref="ManagedTcpClient.client"/> and <see cref="ManagedTcpClient.stream"/> instances.
        /// </summary>
        /// <returns><see cref="System.Threading.Tasks.Task"/></returns>
        public async Task DisconnectAsync()
        {
            // Yield makes the method return to the caller at once; the blocking Disconnect runs in
            // the continuation.
            await Task.Yield();

            Disconnect();
        }

        /// <summary>
        /// Connect the client to a remote TCP host using the specified IP address and port number as an asynchronous operation.
        /// </summary>
        /// <param name="address">An <see cref="System.Net.IPAddress"/> that represents a server IP address.</param>
        /// <param name="port">An <see cref="System.Int32"/> that represents a server port. Allowed range is 1-65535.</param>
        /// <param name="cancellationToken"><see cref="System.Threading.CancellationToken"/> used to abort long-running asynchronous operations.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"/></returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public async Task ConnectAsync(IPAddress address, int port, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (address == null) throw new ArgumentNullException(nameof(address));
            
            // The token is checked only here; it is not passed to the connect itself.
            cancellationToken.ThrowIfCancellationRequested();
            
            // Unlike the synchronous Connect, this path does not reject an already connected
            // client and never starts handler polling.
            if (client == null)
                client = clientProvider.GetTcpClient();

            try
            {
                await client.ConnectAsync(address, port);
                client.Client.SetKeepAlive(KeepAlive,
                                           KeepAliveTime, KeepAliveInterval);

                stream = client.GetStream();
            }
            catch (Exception ex)
            {
                throw new NetworkException(ex.Message, ex.InnerException);
            }
        }

        #endregion

        #region Sending

        /// <summary>
        /// Sends the payload.
        /// </summary>
        /// <param name="payload">An array of <see cref="System.Byte"/> values that represents a payload that sends to a TCP server.</param>
        /// <returns>TRUE if successfully, otherwise FALSE.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public bool Send(byte[] payload)
        {
            if (payload == null) throw new ArgumentNullException(nameof(payload));

            bool result = false;

            // Serialises writes so payloads from concurrent callers are not interleaved on the
            // stream.
            Monitor.Enter(sendLock);
            try
            {
                // Throws when not connected, because the stream is null; that error is wrapped as
                // NetworkException below.
                stream.Write(payload, 0, payload.Length);
                stream.Flush();

                result = true;
            }
            catch (Exception ex)
            {
                throw new NetworkException(ex.Message, ex.InnerException);
            }
            finally
            {
                Monitor.Exit(sendLock);
            }

            // Returns only true; every failure throws instead of returning false.
            return result;
        }
        /// <summary>
        /// Sends the payload asynchronously. If cancellation is requested, operation will be canceled.
        /// </summary>
        /// <param name="payload">An array of <see cref="System.Byte"/> values that represents a payload that sends to a TCP server.</param>
        /// <param name="token"><see cref="System.Threading.CancellationToken"/> used to abort long-running asynchronous operations.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"/>.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public async Task<bool> SendAsync(byte[] payload, CancellationToken token = default(CancellationToken))
        {
            if (payload == null) throw new ArgumentNullException(nameof(payload));

            bool result = false;

            // No lock here, so concurrent calls, or a call alongside Send, may interleave bytes on
            // the stream.
            try
            {
                await stream.WriteAsync(payload, 0, payload.Length, token);
                await stream.FlushAsync(token);

                result = true;
            }
            catch (Exception ex)
            {
                throw new NetworkException(ex.Message, ex.InnerException);
            }

            return result;
        }

        #endregion

        #region Reading

        /// <summary>
        /// Returns list of <see cref="MIVITIX.LIS.Network.Tcp.Core.NetworkMessagePayload"/> by read an incoming buffer from a TCP server.
        /// </summary>
        /// <returns><see cref="System.Collections.Generic.IEnumerable{T}"/> of <see cref="MIVITIX.LIS.Network.Tcp.Core.NetworkMessagePayload"/>.</returns>
        public IEnumerable<NetworkMessagePayload> Read()
        {
            // Lazy iterator: nothing is read until enumerated, and it ends as soon as the
            // connection drops or no data is waiting.
            while (IsConnected)
            {
                // The lock stays held across each yield and is released only when the caller moves
                // to the next item or disposes the enumerator, so a slow consumer blocks other
                // readers.
                Monitor.Enter(readLock);
                try
                {
                    if (stream.DataAvailable)
                    {
                        // Sized from the socket receive buffer; one Read returns at most this many
                        // bytes.
                        byte[] buffer = new Byte[client.ReceiveBufferSize];

                        // Each payload is one Read result, not one protocol message. With an
                        // 8192-byte buffer and 10000 bytes waiting, two payloads of 8192 and 1808
                        // bytes are produced; a message split across arrivals also spans payloads.
                        for (int readed = 0; stream.DataAvailable &&
                                             (readed = stream.Read(buffer,
                                                                   0, buffer.Length)) != 0;)
                        {
                            // The buffer is reused on the next Read, so each payload needs its own
                            // copy of exactly the bytes read.
                            byte[] entry = new byte[readed];
                            Array.Copy(buffer, 0, entry, 0, readed);

                            NetworkMessagePayload payload = new NetworkMessagePayload(client.Client.LocalEndPoint,
                                                                                      client.Client.RemoteEndPoint, entry);

                            yield return payload;
                        };
                    }
                    else yield break;
                }
                finally
                {
                    Monitor.Exit(readLock);
                }
            }
        }

        /// <summary>
        /// Asynchronous returns list of <see cref="MIVITIX.LIS.Network.Tcp.Core.NetworkMessagePayload"/> by read an incoming buffer from a TCP server.
        /// </summary>
        /// <param name="token"><see cref="System.Threading.CancellationToken"/> used to abort long-running asynchronous operations.</param>
        /// <returns><see cref="System.Threading.Tasks.Task"/> with the payloads read.</returns>
        public async Task<IEnumerable<NetworkMessagePayload>> ReadAsync(CancellationToken token)
        {
            await Task.Yield();
            token.ThrowIfCancellationRequested();

            return Read().ToList();
        }

        #endregion
    }
}
