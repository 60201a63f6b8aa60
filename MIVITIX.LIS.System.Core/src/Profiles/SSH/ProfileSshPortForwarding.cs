namespace MIVITIX.LIS.System.Core.Profiles.SSH
{
    /// <summary>
    /// One port forwarding rule. It pairs a bound host and port on one side with a target host and
    /// port on the other.
    /// </summary>
    public class ProfileSshPortForwarding
    {
        #region Properties
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the bound host.
        /// </summary>
        public string BoundHost { get; set; }
        /// <summary>
        /// Gets or sets the bound port.
        /// </summary>
        public int BoundPort { get; set; }

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        public string Host { get; set; }
        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        public int Port { get; set; }
        #endregion
    }
}
