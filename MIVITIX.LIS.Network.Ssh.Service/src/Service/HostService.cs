/*
 * Starts the service from two command-line strings. The profile must parse as a GUID and the
 * configuration must be JSON for an SshConfiguration. Only when both checks pass is an SSH
 * component registered and the base start run.
 */
using System;

using Newtonsoft.Json;

using MIVITIX.LIS.Service.Topshelf;

namespace MIVITIX.LIS.Network.Ssh.Service.Service
{
    internal class HostService : TopshelfHostService
    {
        public override void Start(params object[] args)
        {
            string profileValue = args[0] as string;

            if (profileValue == null)
            {
                throw new ArgumentNullException("profile");
            }

            if (!Guid.TryParse(profileValue, out Guid profile))
            {
                throw new ArgumentException();
            }

            string sshConfigValue = args[1] as string;

            if (sshConfigValue == null)
            {
                throw new ArgumentNullException("sshConfiguration");
            }

            // A JSON literal null deserializes to a null object, which is rejected below.
            var sshConfig = JsonConvert.DeserializeObject<SshConfiguration>(sshConfigValue);

            if (sshConfig == null)
            {
                throw new InvalidOperationException();
            }

            var component = new HostServiceComponent(sshConfig);
            this.Register(component);

            base.Start();
        }
    }
}
