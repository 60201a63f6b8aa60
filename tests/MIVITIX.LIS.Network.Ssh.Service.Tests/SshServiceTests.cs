using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using Newtonsoft.Json;

using MIVITIX.LIS.Network.Ssh.Enums;

using Xunit;

namespace MIVITIX.LIS.Network.Ssh.Service.Tests
{
    public class SshServiceTests : IClassFixture<SshServerFixture>
    {
        private readonly SshServerFixture _server;

        public SshServiceTests(SshServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void Service_forwards_ports_through_sshd_and_stops_on_ctrl_c()
        {
            using (var echo = new EchoServer())
            {
                int local = SshServerFixture.FreePort();
                int remote = SshServerFixture.FreePort();
                var configuration = new SshConfiguration
                {
                    Host = "127.0.0.1",
                    Port = _server.Port,
                    Username = Environment.UserName,
                    PublicKey = _server.UserKey,
                    AuthenticationMethod = AuthenticationMethod.PublicKey,
                    ConnectionTimeout = 10,
                    LocalForwardedPorts = new[] { new ForwardedPort { BoundHost = "127.0.0.1", BoundPort = (uint)local, Host = "127.0.0.1", Port = (uint)echo.Port } },
                    RemoteForwardedPorts = new[] { new ForwardedPort { BoundHost = "127.0.0.1", BoundPort = (uint)remote, Host = "127.0.0.1", Port = (uint)echo.Port } }
                };

                using (var program = new ServiceProgram(Guid.NewGuid().ToString(), JsonConvert.SerializeObject(configuration)))
                {
                    // Port opened here by the client, carried by sshd to the echo server.
                    Assert.Equal("echo:local", Exchange(local, "local", program));
                    // Port opened by sshd, carried back through the client to the echo server.
                    Assert.Equal("echo:remote", Exchange(remote, "remote", program));

                    program.Interrupt();

                    Assert.True(program.WaitForExit(TimeSpan.FromSeconds(30)), program.Output);
                    Assert.Contains("Exit code: Ok.", program.Output);
                }
            }
        }

        [Theory]
        [InlineData("not-a-guid", "{}")]
        [InlineData("7d9f3c1e-8a4b-4f3e-9c55-2b1f0a6d4e10", "null")]
        public void Service_refuses_a_bad_argument_and_exits_abnormally(string profile, string configuration)
        {
            using (var program = new ServiceProgram(profile, configuration))
            {
                Assert.True(program.WaitForExit(TimeSpan.FromSeconds(30)), program.Output);
                Assert.Contains("|ERROR|", program.Output);
                Assert.Contains("Exit code: AbnormalExit.", program.Output);
            }
        }

        private static string Exchange(int port, string text, ServiceProgram program)
        {
            // Mono's first start of the service and its key exchange can take a while on a loaded machine.
            var deadline = DateTime.UtcNow.AddSeconds(90);
            while (true)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        var stream = client.GetStream();
                        stream.ReadTimeout = 5000;
                        byte[] bytes = Encoding.ASCII.GetBytes(text);
                        stream.Write(bytes, 0, bytes.Length);
                        var buffer = new byte[64];
                        int read = stream.Read(buffer, 0, buffer.Length);
                        if (read > 0)
                        {
                            return Encoding.ASCII.GetString(buffer, 0, read);
                        }
                    }
                }
                catch (Exception) when (DateTime.UtcNow < deadline)
                {
                }
                catch (Exception e)
                {
                    throw new TimeoutException("No forward on port " + port + " (" + e.Message + "):\n" + program.Output, e);
                }
                if (DateTime.UtcNow >= deadline)
                {
                    throw new TimeoutException("No forward on port " + port + ":\n" + program.Output);
                }
                Thread.Sleep(300);
            }
        }
    }
}
