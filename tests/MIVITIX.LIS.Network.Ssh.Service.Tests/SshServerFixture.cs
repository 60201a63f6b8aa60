using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MIVITIX.LIS.Network.Ssh.Service.Tests
{
    /// <summary>
    /// A throwaway OpenSSH server on 127.0.0.1: its own host key, a user key that it accepts for
    /// the current user, a free port and a config file in a temp folder.
    /// </summary>
    public sealed class SshServerFixture : IDisposable
    {
        private readonly Process _sshd;

        public SshServerFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "mivitix-sshd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // sshd refuses to start without its privilege separation folder.
            Directory.CreateDirectory("/run/sshd");

            string hostKey = Path.Combine(Folder, "host_key");
            UserKey = Path.Combine(Folder, "user_key");
            Run("ssh-keygen", $"-q -t ed25519 -N \"\" -f \"{hostKey}\"");
            Run("ssh-keygen", $"-q -t ed25519 -N \"\" -f \"{UserKey}\"");
            string authorizedKeys = Path.Combine(Folder, "authorized_keys");
            File.Copy(UserKey + ".pub", authorizedKeys);

            Port = FreePort();
            string config = Path.Combine(Folder, "sshd_config");
            File.WriteAllText(config, string.Join("\n",
                "ListenAddress 127.0.0.1",
                "Port " + Port,
                "HostKey " + hostKey,
                "AuthorizedKeysFile " + authorizedKeys,
                "StrictModes no",
                "UsePAM no",
                "PasswordAuthentication no",
                "KbdInteractiveAuthentication no",
                "PubkeyAuthentication yes",
                "PermitRootLogin prohibit-password",
                "AllowTcpForwarding yes",
                "PidFile none",
                ""));

            _sshd = Process.Start(new ProcessStartInfo("/usr/sbin/sshd", $"-D -e -f \"{config}\"") { UseShellExecute = false, RedirectStandardError = true });
            _sshd.ErrorDataReceived += (sender, args) => { };
            _sshd.BeginErrorReadLine();
            WaitForListener(Port);
        }

        public string Folder { get; }

        public string UserKey { get; }

        public int Port { get; }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static void WaitForListener(int port)
        {
            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (true)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        return;
                    }
                }
                catch (SocketException) when (DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(200);
                }
            }
        }

        private static void Run(string file, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(file + " failed with " + process.ExitCode);
                }
            }
        }

        public void Dispose()
        {
            if (!_sshd.HasExited)
            {
                _sshd.Kill();
                _sshd.WaitForExit();
            }
            Directory.Delete(Folder, true);
        }
    }
}
