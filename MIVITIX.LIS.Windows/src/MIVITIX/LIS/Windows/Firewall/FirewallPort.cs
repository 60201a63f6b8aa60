namespace MIVITIX.LIS.Windows.Firewall {
    using MIVITIX.LIS.Windows.Firewall.Enums;
    using System;
    using NetFwTypeLib;
    using MIVITIX.LIS.Windows.Firewall.Exceptions;
    /// <summary>
    /// Data holder for a globally open port, mapped to COM by FirewallMapper.ToComOpenPort.
    /// DeletePort finds an entry by Name, then removes it using its Port and Protocol values.
    /// </summary>
    public class FirewallPort {
        private String name;
        private String remoteAddresses;
        private Int32 port;
        private Boolean enabled;
        private FirewallIpVersion ipVersion;
        private FirewallProtocolPort protocol;
        private FirewallScope scope;
        public FirewallPort() {
        }
        public String Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        public String RemoteAddresses {
            get {
                return this.remoteAddresses;
            }
            set {
                this.remoteAddresses = value;
            }
        }
        public Int32 Port {
            get {
                return this.port;
            }
            set {
                this.port = value;
            }
        }
        public Boolean Enabled {
            get {
                return this.enabled;
            }
            set {
                this.enabled = value;
            }
        }
        public FirewallIpVersion IpVersion {
            get {
                return this.ipVersion;
            }
            set {
                this.ipVersion = value;
            }
        }
        public FirewallProtocolPort Protocol {
            get {
                return this.protocol;
            }
            set {
                this.protocol = value;
            }
        }
        public FirewallScope Scope {
            get {
                return this.scope;
            }
            set {
                this.scope = value;
            }
        }
    }
}
