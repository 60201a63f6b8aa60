using System.Collections.Generic;

namespace MIVITIX.LIS.System.Core.Profiles.SSH
{
    /// <summary>
    /// SSH connection settings for a profile, including the local and remote port forwardings
    /// opened over it.
    /// </summary>
    public class ProfileSshConfiguration
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the host.
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        ///     Gets or sets the port.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        ///     Gets or sets the authentication method.
        /// </summary>
        public int AuthenticationMethod { get; set; }

        /// <summary>
        ///     Gets or sets the username.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        ///     Gets or sets the password.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        ///     Gets or sets the public key.
        /// </summary>
        public string PublicKey { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [keep alive].
        /// </summary>
        public bool KeepAlive { get; set; }

        /// <summary>
        ///     Gets or sets the keep alive interval.
        /// </summary>
        public int KeepAliveInterval { get; set; }

        /// <summary>
        ///     Gets or sets the connection timeout.
        /// </summary>
        public int ConnectionTimeout { get; set; }

        /// <summary>
        ///     Gets or sets the reconnect timeout.
        /// </summary>
        public int ReconnectTimeout { get; set; }

        /// <summary>
        ///     Gets or sets local port forwarding.
        /// </summary>
        public IEnumerable<ProfileSshPortForwarding> Local { get; set; }

        /// <summary>
        ///     Gets or sets remote port forwarding.
        /// </summary>
        public IEnumerable<ProfileSshPortForwarding> Remote { get; set; }
        #endregion
    }
}
