using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace MIVITIX.LIS.Network.Ssh.Service.Tests
{
    /// <summary>
    /// A TCP server on 127.0.0.1 that answers each message with "echo:" and the message.
    /// </summary>
    public sealed class EchoServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);

        public EchoServer()
        {
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Task.Run(Accept);
        }

        public int Port { get; }

        private async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (SocketException)
                {
                    return;
                }
                _ = Task.Run(() => Echo(client));
            }
        }

        private static async Task Echo(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var buffer = new byte[1024];
                int read;
                while ((read = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    byte[] answer = Encoding.ASCII.GetBytes("echo:" + Encoding.ASCII.GetString(buffer, 0, read));
                    await stream.WriteAsync(answer, 0, answer.Length);
                }
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
