namespace MIVITIX.LIS.Network.Ssh
{
    /// <summary>
    /// One port forwarding rule: the bound host and port on one side, the host and port they lead to
    /// on the other.
    /// </summary>
    public class ForwardedPort
    {
        public string BoundHost { get; set; }

        public uint BoundPort { get; set; }

        public string Host { get; set; }

        public uint Port { get; set; }
    }
}
