/*
 * Starts SSH local or remote port forwarding on an SshClient, logging failures and traffic instead
 * of surfacing most errors. Both methods follow one path. First they look for a forward of the
 * matching kind already on the client. If none exists, they create one, attach logging handlers
 * and add it to the client. Then they start it unless it is already running. Only
 * SshConnectionException from Start is caught and logged; any other exception reaches the caller.
 */
using System;
using System.Linq;
using MIVITIX.LIS.Logging.NLog;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace SshPortForwarding
{
    internal static class SshForwardingExtensions
    {
        internal static void StartLocalPortForwarding(this SshClient sshClient, MIVITIX.LIS.Network.Ssh.ForwardedPort port)
        {
            if (sshClient == null) throw new ArgumentNullException(nameof(SshClient));
            var currentForward = sshClient.ForwardedPorts.OfType<ForwardedPortLocal>()
                .FirstOrDefault(fp => fp.BoundHost == port.BoundHost && fp.BoundPort == port.BoundPort 
                && fp.Host == port.Host && fp.Port == port.Port);
            if (currentForward == null)
            {
                currentForward = new ForwardedPortLocal(port.BoundHost, port.BoundPort, port.Host, port.Port);
                // Handlers are attached only when the forward is new, so repeated calls never
                // stack duplicate log entries.
                currentForward.Exception += delegate (object sender, ExceptionEventArgs e)
                {
                    if (e == null) return;
                    LISLogger.WriteErrorLog(e.Exception);
                };
                currentForward.RequestReceived += delegate (object sender, PortForwardEventArgs e)
                { LISLogger.WriteInfoLog($"Request OriginHost:{e.OriginatorHost}, OriginPort:{e.OriginatorPort}"); };
                sshClient.AddForwardedPort(currentForward);
            }

            // An existing forward that has stopped is started again here, keeping its original
            // handlers.
            if (currentForward.IsStarted) return;
            try
            {
                currentForward.Start();
            }
            catch (SshConnectionException ex)
            {
                // The failed forward stays registered on the client, so a later call with the same
                // endpoints finds it and retries Start.
                LISLogger.WriteErrorLog(ex);
            }
        }

        internal static void StartRemotePortForwarding(this SshClient sshClient, MIVITIX.LIS.Network.Ssh.ForwardedPort port)
        {
            if (sshClient == null) throw new ArgumentNullException(nameof(SshClient));
            // Only ForwardedPortRemote entries are searched, so a local forward with identical
            // endpoints is not reused here.
            var currentForward = sshClient.ForwardedPorts.OfType<ForwardedPortRemote>()
                .FirstOrDefault(fp => fp.BoundHost == port.BoundHost && fp.BoundPort == port.BoundPort 
                && fp.Host == port.Host && fp.Port == port.Port);
            if (currentForward == null)
            {
                currentForward = new ForwardedPortRemote(port.BoundHost, port.BoundPort, port.Host, port.Port);
                currentForward.Exception += delegate (object sender, ExceptionEventArgs e)
                {
                    if (e == null) return;
                    LISLogger.WriteErrorLog(e.Exception);
                };
                currentForward.RequestReceived += delegate (object sender, PortForwardEventArgs e) 
                { LISLogger.WriteInfoLog($"Request OriginHost:{e.OriginatorHost}, OriginPort:{e.OriginatorPort}"); };
                sshClient.AddForwardedPort(currentForward);
            }

            if (currentForward.IsStarted) return;
            try
            {
                currentForward.Start();
            }
            catch (SshConnectionException ex)
            {
                LISLogger.WriteErrorLog(ex);
            }
        }
    }
}
