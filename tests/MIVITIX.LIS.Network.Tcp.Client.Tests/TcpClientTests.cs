using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MIVITIX.LIS.Network.Tcp.Client;
using MIVITIX.LIS.Network.Tcp.Core;
using MIVITIX.LIS.Network.Tcp.Core.Compresion.Impl;
using MIVITIX.LIS.Network.Tcp.Core.Exceptions;
using Xunit;

namespace MIVITIX.LIS.Network.Tcp.Client.Tests
{
    public class TcpClientTests : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        public TcpClientTests() => _listener.Start();

        private int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public void Dispose() => _listener.Stop();

        [Fact]
        public void ClientSendsToTheServerAndItsHandlerReceivesTheReply()
        {
            var received = new BlockingCollection<NetworkMessagePayload>();
            ITcpClient client = Configuration.With()
                .Network(network => network.KeepAlive(true).RegisterHandler(received.Add))
                .Build();

            Assert.True(client.Connect("127.0.0.1", Port));
            using (TcpClient server = _listener.AcceptTcpClient())
            {
                Assert.True(client.IsConnected);
                Assert.True(client.Send(Encoding.ASCII.GetBytes("MSH|^~\\&|LIS")));
                byte[] buffer = new byte[64];
                int count = server.GetStream().Read(buffer, 0, buffer.Length);
                Assert.Equal("MSH|^~\\&|LIS", Encoding.ASCII.GetString(buffer, 0, count));

                server.GetStream().Write(Encoding.ASCII.GetBytes("ACK"), 0, 3);
                Assert.True(received.TryTake(out NetworkMessagePayload reply, TimeSpan.FromSeconds(10)));
                Assert.Equal("ACK", Encoding.ASCII.GetString(reply.Payload));
                Assert.Equal(server.Client.LocalEndPoint, reply.RemoteEndPoint);
            }

            client.Disconnect();
            Assert.False(client.IsConnected);
            client.Disconnect();
        }

        [Fact]
        public void DisconnectEndsThePollingLoopAndAReconnectPollsAgain()
        {
            var received = new BlockingCollection<NetworkMessagePayload>();
            ITcpClient client = Configuration.With()
                .Network(network => network.RegisterHandler(received.Add))
                .Build();
            FieldInfo pollingTask = client.GetType().GetField("pollingTask", BindingFlags.Instance | BindingFlags.NonPublic);

            client.Connect("127.0.0.1", Port);
            _listener.AcceptTcpClient().Close();
            var firstLoop = (Task)pollingTask.GetValue(client);
            client.Disconnect();
            Assert.True(SpinWait.SpinUntil(() => firstLoop.IsCompleted, TimeSpan.FromSeconds(5)));

            client.Connect("127.0.0.1", Port);
            using (TcpClient server = _listener.AcceptTcpClient())
            {
                server.GetStream().Write(Encoding.ASCII.GetBytes("ACK"), 0, 3);
                Assert.True(received.TryTake(out NetworkMessagePayload reply, TimeSpan.FromSeconds(10)));
                Assert.Equal("ACK", Encoding.ASCII.GetString(reply.Payload));
            }
            client.Disconnect();
        }

        [Fact]
        public void ReadReturnsWaitingDataWhenNoHandlerPolls()
        {
            ITcpClient client = Configuration.With().Network(network => { }).Build();
            client.Connect(IPAddress.Loopback, Port);
            using (TcpClient server = _listener.AcceptTcpClient())
            {
                Assert.Empty(client.Read());
                server.GetStream().Write(new byte[] { 1, 2, 3 }, 0, 3);

                var read = new List<byte>();
                for (int wait = 0; read.Count < 3 && wait < 100; wait++, Thread.Sleep(50))
                    read.AddRange(client.Read().SelectMany(p => p.Payload));

                Assert.Equal(new byte[] { 1, 2, 3 }, read.ToArray());
                Assert.Empty(client.Read());
            }
            client.Disconnect();
        }

        [Fact]
        public void ConnectFailuresAndSendsWithoutConnectionRaiseNetworkException()
        {
            ITcpClient client = Configuration.With().Network(network => { }).Build();
            _listener.Stop();

            Assert.Throws<NetworkException>(() => client.Connect("127.0.0.1", Port));
            Assert.Throws<InvalidOperationException>(() => client.Connect("lis.example.org", Port));
            Assert.Throws<NetworkException>(() => client.Send(new byte[] { 1 }));
            Assert.Throws<ArgumentOutOfRangeException>(() => Configuration.With(IPAddress.Loopback, 70000));
        }

        [Fact]
        public void ClientBuiltWithoutNetworkSettingsConnectsAndSends()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                ITcpClient client = Configuration.With().Build();

                Assert.True(client.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    Assert.True(client.Send(Encoding.ASCII.GetBytes("MSH")));
                    byte[] buffer = new byte[16];
                    int count = server.GetStream().Read(buffer, 0, buffer.Length);
                    Assert.Equal("MSH", Encoding.ASCII.GetString(buffer, 0, count));
                }
                client.Disconnect();
            }
            finally
            {
                listener.Stop();
            }
        }
    }

    public class GZipCompressorTests
    {
        [Fact]
        public void DecompressRestoresTheOriginalBytes()
        {
            byte[] original = Encoding.UTF8.GetBytes("ORD-1,Glucose,98");
            var compressed = new MemoryStream();
            using (var gzip = new GZipStream(compressed, CompressionMode.Compress))
                gzip.Write(original, 0, original.Length);

            Assert.Equal(original, new GZipCompressor().Decompress(compressed.ToArray()));
        }
    }
}
