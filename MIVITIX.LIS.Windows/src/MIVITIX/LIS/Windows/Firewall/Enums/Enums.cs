namespace MIVITIX.LIS.Windows.Firewall.Enums {
    /// <summary>
    /// The firewall's own profile bits: FirewallManager casts this to int and hands it to the
    /// firewall as the profile bitmask.
    /// </summary>
    public enum FirewallProfileType {
        Domain = 1,
        Private = 2,
        Public = 4,
        All = 2147483647,
    }

    public enum FirewallIpVersion {
        V4,
        V6,
        Any,
        Max,
    }

    public enum FirewallScope {
        All,
        LocalSubnet,
        Custom,
        Max,
    }

    public enum FirewallProtocolPort {
        Tcp = 6,
        Udp = 17,
        Any = 256,
    }

    public enum FirewallRuleAction {
        Block,
        Allow,
        Max,
    }

    public enum FirewallRuleDirection {
        Inbound = 1,
        Outbound,
        Max,
    }
}
