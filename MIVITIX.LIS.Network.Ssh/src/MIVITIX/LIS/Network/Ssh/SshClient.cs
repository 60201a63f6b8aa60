using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Renci.SshNet;

using MIVITIX.LIS.Network.Ssh.Extensions;

using Methods = MIVITIX.LIS.Network.Ssh.Enums.AuthenticationMethod;

namespace MIVITIX.LIS.Network.Ssh
{
    /// <summary>
    /// SSH client of the tunnel service: logs in to the server of an SshConfiguration with its
    /// authentication methods and, once connected, opens its local and remote forwarded ports.
    /// </summary>
    public class SshClient : Renci.SshNet.SshClient
    {
        private readonly SshConfiguration _configuration;

        public SshClient(SshConfiguration configuration)
            : base(CreateConnectionInfo(configuration))
        {
            _configuration = configuration;

            if (configuration.KeepAlive)
            {
                KeepAliveInterval = TimeSpan.FromSeconds(configuration.KeepAliveInterval);
            }
        }

        protected override void OnConnected()
        {
            base.OnConnected();

            foreach (var forwarding in _configuration.LocalForwardedPorts ?? Enumerable.Empty<ForwardedPort>())
            {
                this.ConfigureLocalPortForwarding(forwarding);
            }

            foreach (var forwarding in _configuration.RemoteForwardedPorts ?? Enumerable.Empty<ForwardedPort>())
            {
                this.ConfigureRemotePortForwarding(forwarding);
            }
        }

        private static ConnectionInfo CreateConnectionInfo(SshConfiguration configuration)
        {
            var methods = new List<AuthenticationMethod>();

            if (configuration.AuthenticationMethod.HasFlag(Methods.PublicKey))
            {
                methods.Add(new PrivateKeyAuthenticationMethod(configuration.Username, LoadPrivateKey(configuration.PublicKey, null)));
            }

            if (configuration.AuthenticationMethod.HasFlag(Methods.PublicKeyPassword))
            {
                methods.Add(new PrivateKeyAuthenticationMethod(configuration.Username, LoadPrivateKey(configuration.PublicKey, configuration.Password)));
            }

            if (configuration.AuthenticationMethod.HasFlag(Methods.Password))
            {
                methods.Add(new PasswordAuthenticationMethod(configuration.Username, configuration.Password));
            }

            if (configuration.AuthenticationMethod.HasFlag(Methods.KeyboardInteractive))
            {
                var keyboardInteractive = new KeyboardInteractiveAuthenticationMethod(configuration.Username);
                keyboardInteractive.AuthenticationPrompt += (sender, args) =>
                {
                    foreach (var prompt in args.Prompts)
                    {
                        prompt.Response = configuration.Password;
                    }
                };
                methods.Add(keyboardInteractive);
            }

            if (configuration.AuthenticationMethod.HasFlag(Methods.GssapiWithMic))
            {
                throw new NotSupportedException("GSSAPI authentication is not supported by the SSH client.");
            }

            var connectionInfo = new ConnectionInfo(configuration.Host, configuration.Port, configuration.Username, methods.ToArray());
            if (configuration.ConnectionTimeout > 0)
            {
                connectionInfo.Timeout = TimeSpan.FromSeconds(configuration.ConnectionTimeout);
            }

            return connectionInfo;
        }

        private static PrivateKeyFile LoadPrivateKey(string key, string passPhrase)
        {
            return File.Exists(key)
                ? new PrivateKeyFile(key, passPhrase)
                : new PrivateKeyFile(new MemoryStream(Encoding.ASCII.GetBytes(key)), passPhrase);
        }
    }
}
