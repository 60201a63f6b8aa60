/*
 * Holds one SSH connection per run: a new client is built from the stored configuration and
 * connected on execution, then disconnected and dropped on stop.
 */
using MIVITIX.LIS.Service.Topshelf;

namespace MIVITIX.LIS.Network.Ssh.Service.Service
{
    public class HostServiceComponent : TopshelfHostServiceComponent
    {
        private readonly SshConfiguration _sshConfig;

        private SshClient _client; 

        public HostServiceComponent(SshConfiguration sshConfig)
        {
            _sshConfig = sshConfig;
        }

        protected override void OnExecution()
        {
            base.OnExecution();

            _client = new SshClient(_sshConfig);
            _client.Connect();
        }

        protected override void OnStop()
        {
            base.OnStop();

            _client.Disconnect();
            // Clearing the field means the next execution builds a fresh client.
            _client = null;
        }
    }
}
