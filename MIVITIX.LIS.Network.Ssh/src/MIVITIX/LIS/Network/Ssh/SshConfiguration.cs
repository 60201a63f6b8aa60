using System.Collections.Generic;

using MIVITIX.LIS.Network.Ssh.Enums;

namespace MIVITIX.LIS.Network.Ssh
{
    /// <summary>
    /// The SSH connection of the tunnel service and the ports forwarded over it; the desktop program
    /// hands it to the service as JSON. Intervals and timeouts are in seconds. PublicKey is the
    /// private key to log in with (a key file path or the key text), used by the PublicKey and
    /// PublicKeyPassword methods; with PublicKeyPassword, Password is its passphrase.
    /// </summary>
    public class SshConfiguration
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string PublicKey { get; set; }

        public AuthenticationMethod AuthenticationMethod { get; set; }

        public bool KeepAlive { get; set; }

        public int KeepAliveInterval { get; set; }

        public int ConnectionTimeout { get; set; }

        public int ReconnectTimeout { get; set; }

        /// <summary>
        /// Ports opened on this machine and carried to Host:Port as seen from the SSH server.
        /// </summary>
        public IEnumerable<ForwardedPort> LocalForwardedPorts { get; set; }

        /// <summary>
        /// Ports opened on the SSH server and carried to Host:Port as seen from this machine.
        /// </summary>
        public IEnumerable<ForwardedPort> RemoteForwardedPorts { get; set; }
    }
}
