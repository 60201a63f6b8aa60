/*
 * Adds or reuses SSH.NET port-forwarding rules on an SSH client and starts them, with one method
 * for local forwarding and one for remote forwarding. Each method looks for an existing rule of
 * its kind with the same bound host, bound port, host and port. It creates, wires logging into and
 * registers a new rule only when none matches. It then starts the rule unless it is already
 * running, and logs connection failures instead of throwing them.
 */
using System;
using System.Linq;

using Renci.SshNet;
using Renci.SshNet.Common;

using MIVITIX.LIS.Logging.NLog;

namespace MIVITIX.LIS.Network.Ssh.Extensions
{
    internal static class SshClientExtensions
    {
        #region [Methods]

        /// <summary>
        /// Устанавливает правило перенаправления порта от сервера к клиенту.
        /// </summary>
        internal static void ConfigureLocalPortForwarding(this SshClient client, ForwardedPort forwarding)
        {
            // Only the client is checked here; the lookup below reads the forwarding values
            // directly.
            if (client == null)
            {
                throw new ArgumentNullException("client");
            }

            // Because all four endpoint values must match, a repeated call with the same values
            // reuses the registered rule, while a change to any one of them, such as another bound
            // port, adds a second rule.
            var portForwarding = client.ForwardedPorts.OfType<ForwardedPortLocal>().FirstOrDefault(m => m.BoundHost == forwarding.BoundHost && m.BoundPort == forwarding.BoundPort && m.Host == forwarding.Host && m.Port == forwarding.Port);
            if (portForwarding == null)
            {
                portForwarding = new ForwardedPortLocal(forwarding.BoundHost, forwarding.BoundPort, forwarding.Host, forwarding.Port);
                // Handlers are attached only to a newly created rule, so repeated calls do not
                // stack duplicate log handlers.
                portForwarding.Exception += (sender, args) =>
                {
                    if (args != null)
                    {
                        LISLogger.WriteErrorLog(args.Exception);
                    }
                };
                portForwarding.RequestReceived += (sender, args) =>
                {
                    LISLogger.WriteInfoLog(String.Format("Added server-to-client port forwarding rule on {0}:{1}", args.OriginatorHost, args.OriginatorPort));
                };

                client.AddForwardedPort(portForwarding);
            }

            // A rule that is already running is left as it is, so calling again has no further
            // effect.
            if (portForwarding.IsStarted)
            {
                return;
            }

            try
            {
                portForwarding.Start();
            }
            catch (SshConnectionException error)
            {
                // Only SshConnectionException is logged and swallowed; any other exception from
                // Start reaches the caller, and the rule stays registered but not started.
                LISLogger.WriteErrorLog(error);
            }
        }

        /// <summary>
        /// Устанавливает правило перенаправления порта от клиента на сервер.
        /// </summary>
        internal static void ConfigureRemotePortForwarding(this SshClient client, ForwardedPort forwarding)
        {
            if (client == null)
            {
                throw new ArgumentNullException("client");
            }

            // This lookup works like the local one but searches remote rules only, so a local rule
            // with identical values is not reused here.
            var portForwarding = client.ForwardedPorts.OfType<ForwardedPortRemote>().FirstOrDefault(m => m.BoundHost == forwarding.BoundHost && m.BoundPort == forwarding.BoundPort && m.Host == forwarding.Host && m.Port == forwarding.Port);
            if (portForwarding == null)
            {
                portForwarding = new ForwardedPortRemote(forwarding.BoundHost, forwarding.BoundPort, forwarding.Host, forwarding.Port);
                portForwarding.Exception += (sender, args) =>
                {
                    if (args != null)
                    {
                        LISLogger.WriteErrorLog(args.Exception);
                    }
                };
                portForwarding.RequestReceived += (sender, args) =>
                {
                    LISLogger.WriteInfoLog(String.Format("Added server-to-client port forwarding rule on {0}:{1}", args.OriginatorHost, args.OriginatorPort));
                };

                client.AddForwardedPort(portForwarding);
            }

            if (portForwarding.IsStarted)
            {
                return;
            }

            try
            {
                // Start is handled as in the local method: connection failures are logged, and the
                // rule stays registered for a later call to retry.
                portForwarding.Start();
            }
            catch (SshConnectionException error)
            {
                LISLogger.WriteErrorLog(error);
            }
        }

        #endregion
    }
}
