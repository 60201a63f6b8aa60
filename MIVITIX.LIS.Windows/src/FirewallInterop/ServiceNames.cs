namespace FirewallInterop {
    /// <summary>
    /// ServiceName is the short name used by the service controller; the display name identifies
    /// the firewall rule group.
    /// </summary>
    internal class ServiceNames {
        internal const string ServiceName = "MSDTC";
        internal const string ServiceDisplayName = "Distributed Transaction Coordinator";
    }
}
