namespace MIVITIX.LIS.Windows.Firewall {
    using MIVITIX.LIS.Windows.Firewall.Enums;
    using System;
    using NetFwTypeLib;
    using MIVITIX.LIS.Windows.Firewall.Exceptions;
    using System.Xml.Serialization;
    /// <summary>
    /// Data holder for a program to allow through the firewall. FirewallMapper.ToComAuthorizedApp
    /// turns it into the COM object. Name is the value DeleteAuthorizedApp matches on, and
    /// ProcessImageFileName is the value used for the actual removal.
    /// </summary>
    public class FirewallAuthorizeApp {
        private String name;
        private Boolean enabled;
        private FirewallIpVersion ipVersion;
        private String processImageFileName;
        private String remoteAddresses;
        private FirewallScope scope;
        public FirewallAuthorizeApp() {
        }
        public String Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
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
        public String ProcessImageFileName {
            get {
                return this.processImageFileName;
            }
            set {
                this.processImageFileName = value;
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
