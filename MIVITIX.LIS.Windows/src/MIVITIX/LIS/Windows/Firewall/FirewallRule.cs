/*
 * Holds the settings of one firewall rule as a mutable set of values. Each property reads and
 * writes its own private field, with no validation, conversion or change notification, so whatever
 * a caller assigns is returned unchanged.
 */
using MIVITIX.LIS.Windows.Firewall.Enums;
using System;

namespace MIVITIX.LIS.Windows.Firewall
{
    public class FirewallRule
    {
        /// <summary>
        /// Until set, each field keeps its type's default: the strings and the interfaces object
        /// are null, both flags are false, and the enum-typed fields hold whichever member has the
        /// value zero.
        /// </summary>
        private FirewallRuleAction action;
        private string applicationName;
        private string description;
        private FirewallRuleDirection direction;
        private bool edgeTraversal;
        private bool enabled;
        private string grouping;
        private string icmpTypesAndCodes;
        /// <summary>
        /// Typed as object, so any value can be stored here, and nothing in this class checks or
        /// converts it.
        /// </summary>
        private object interfaces;
        private string interfaceTypes;
        private string localAddresses;
        /// <summary>
        /// The address and port fields are plain strings kept exactly as assigned, and this class
        /// never parses or splits them.
        /// </summary>
        private string localPorts;
        private string name;
        private FirewallProfileType profiles;
        private FirewallProtocolPort protocol;
        private string remoteAddresses;
        private string remotePorts;
        private string serviceName;

        public FirewallRuleAction Action { get => action; set => action = value; }
        public string ApplicationName { get => applicationName; set => applicationName = value; }
        public string Description { get => description; set => description = value; }
        public FirewallRuleDirection Direction { get => direction; set => direction = value; }
        public bool EdgeTraversal { get => edgeTraversal; set => edgeTraversal = value; }
        /// <summary>
        /// Because this starts false, a newly constructed rule reads as disabled until a caller
        /// sets it.
        /// </summary>
        public bool Enabled { get => enabled; set => enabled = value; }
        public string Grouping { get => grouping; set => grouping = value; }
        public string IcmpTypesAndCodes { get => icmpTypesAndCodes; set => icmpTypesAndCodes = value; }
        public object Interfaces { get => interfaces; set => interfaces = value; }
        public string InterfaceTypes { get => interfaceTypes; set => interfaceTypes = value; }
        public string LocalAddresses { get => localAddresses; set => localAddresses = value; }
        public string LocalPorts { get => localPorts; set => localPorts = value; }
        public string Name { get => name; set => name = value; }
        public FirewallProfileType Profiles { get => profiles; set => profiles = value; }
        public FirewallProtocolPort Protocol { get => protocol; set => protocol = value; }
        public string RemoteAddresses { get => remoteAddresses; set => remoteAddresses = value; }
        public string RemotePorts { get => remotePorts; set => remotePorts = value; }
        public string ServiceName { get => serviceName; set => serviceName = value; }
    }
}
