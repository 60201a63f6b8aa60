namespace MIVITIX.LIS.Windows.Firewall {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using NetFwTypeLib;
    using MIVITIX.LIS.Windows.Firewall.Enums;
    using System.Linq;
    using MIVITIX.LIS.Windows.Firewall.Exceptions;
    /// <summary>
    /// Wraps two COM objects. INetFwMgr handles authorised apps and open ports on the current
    /// profile, and INetFwPolicy2 handles rules and rule groups. Either object stays null if its
    /// ProgID is not registered, and the methods that use it then throw InvalidOperationException.
    /// </summary>
    public class FirewallManager {
        private readonly INetFwMgr netFwMgr;
        private readonly INetFwPolicy2 netFwPolicy;
        public FirewallManager() {
            // Only Windows major version 6 or later is accepted.
            if ((Environment.OSVersion.Version.Major < 6))
                throw new NotSupportedException(FirewallInterop.StringDecoder.GetString(854));
            Type type1 = Type.GetTypeFromProgID(FirewallInterop.StringDecoder.GetString(990));
            if ((type1 != null)) this.netFwMgr = ((INetFwMgr)(Activator.CreateInstance(type1)));
            Type type2 = Type.GetTypeFromProgID(FirewallInterop.StringDecoder.GetString(1017));
            if ((type2 != null)) this.netFwPolicy = ((INetFwPolicy2)(Activator.CreateInstance(type2)));
        }
        /// <summary>
        /// False when the manager is missing or reports no current profile.
        /// </summary>
        public Boolean Installed {
            get {
                return netFwMgr?.LocalPolicy?.CurrentProfile != null;
            }
        }
        public void AddAuthorizedApp(FirewallAuthorizeApp app) {
            if ((app == null))
                throw new ArgumentNullException(FirewallInterop.StringDecoder.GetString(820));
            // When the mapper returns null, nothing is added.
            INetFwAuthorizedApplication ufwApp = FirewallInterop.FirewallMapper.ToComAuthorizedApp(app);
            if ((ufwApp != null))
                netFwMgr.LocalPolicy.CurrentProfile.AuthorizedApplications.Add(ufwApp);
        }
        public void DeleteAuthorizedApp(String name) {
            if ((netFwMgr == null))
                throw new InvalidOperationException();
            if ((name == null))
                throw new ArgumentNullException(FirewallInterop.StringDecoder.GetString(827));
            // Finds the first app whose display name matches, then removes it by image path
            // because Remove takes the path. If no app matches, the call does nothing.
            NetFwTypeLib.INetFwAuthorizedApplication b = Enumerable.FirstOrDefault(Enumerable.Cast<NetFwTypeLib.INetFwAuthorizedApplication>(netFwMgr.LocalPolicy.CurrentProfile.AuthorizedApplications), authorizedApp => (authorizedApp.Name == name));
            if ((b != null))
                netFwMgr.LocalPolicy.CurrentProfile.AuthorizedApplications.Remove(b.ProcessImageFileName);
        }
        public void AddPort(FirewallPort port) {
            if ((netFwMgr == null))
                throw new InvalidOperationException();
            if ((port == null))
                throw new ArgumentNullException(FirewallInterop.StringDecoder.GetString(836));
            INetFwOpenPort ufwPort = FirewallInterop.FirewallMapper.ToComOpenPort(port);
            if ((ufwPort != null))
                netFwMgr.LocalPolicy.CurrentProfile.GloballyOpenPorts.Add(ufwPort);
        }
        public void DeletePort(String name) {
            if ((netFwMgr == null))
                throw new InvalidOperationException();
            if ((name == null))
                throw new ArgumentNullException(FirewallInterop.StringDecoder.GetString(827));
            // Finds the first open port by name, then removes it by its port and protocol pair. If
            // no port matches, the call does nothing.
            NetFwTypeLib.INetFwOpenPort b = Enumerable.FirstOrDefault(Enumerable.Cast<NetFwTypeLib.INetFwOpenPort>(netFwMgr.LocalPolicy.CurrentProfile.GloballyOpenPorts), openPort => (openPort.Name == name));
            if ((b != null))
                netFwMgr.LocalPolicy.CurrentProfile.GloballyOpenPorts.Remove(b.Port, b.Protocol);
        }
        public void AddRule(FirewallRule rule) {
            if ((netFwPolicy == null))
                throw new InvalidOperationException();
            if ((rule == null))
                throw new ArgumentNullException(FirewallInterop.StringDecoder.GetString(845));
            INetFwRule ufwRule = FirewallInterop.FirewallMapper.ToComRule(rule);
            if ((ufwRule == null))
                return;
            try {
                netFwPolicy.Rules.Add(ufwRule);
            }catch (System.Exception ex) {
                // The new exception keeps the original message but carries ex.InnerException, not
                // ex itself.
                throw new FirewallException(ex.Message, ex.InnerException);
            }
        }
        public void UpdateRule(FirewallRule rule) {
            if ((netFwPolicy == null))
                throw new InvalidOperationException();
            if ((rule == null))
                throw new ArgumentNullException(FirewallInterop.StringDecoder.GetString(845));
            try {
                // Looks the rule up by name. Only enabled state, action, profiles, interface types
                // and addresses are copied, so ports, protocol and direction keep their existing
                // values.
                INetFwRule ufwRule = netFwPolicy.Rules.Item(rule.Name);
                if ((ufwRule == null))
                    return;
                ufwRule.Enabled = rule.Enabled;
                ufwRule.Action = FirewallInterop.FirewallMapper.ToNativeAction(rule.Action);
                ufwRule.Profiles = ((Int32)(FirewallInterop.FirewallMapper.ToNativeProfile(rule.Profiles)));
                ufwRule.InterfaceTypes = rule.InterfaceTypes;
                ufwRule.LocalAddresses = rule.LocalAddresses;
                ufwRule.RemoteAddresses = rule.RemoteAddresses;
            }catch (System.Exception ex) {
                throw new FirewallException(ex);
            }
        }
        public void DeleteRule(String name) {
            if ((netFwPolicy == null))
                throw new InvalidOperationException();
            if ((name == null))
                throw new ArgumentNullException(FirewallInterop.StringDecoder.GetString(827));
            try {
                netFwPolicy.Rules.Remove(name);
            }catch (System.Exception ex) {
                throw new FirewallException(ex);
            }
        }
        public void EnableRuleGroup(FirewallProfileType profileType, String groupName) {
            this.SetRuleGroupEnabled(profileType, groupName, true);
        }
        public void DisableRuleGroup(FirewallProfileType profileType, String groupName) {
            this.SetRuleGroupEnabled(profileType, groupName, false);
        }
        public Boolean IsRuleGroupEnabled(FirewallProfileType profileType, String groupName) {
            if ((netFwPolicy == null))
                throw new InvalidOperationException();
            // profileType is cast to an int and passed as the native profile bitmask.
            return netFwPolicy.IsRuleGroupEnabled(((Int32)(profileType)), groupName);
        }
        private void SetRuleGroupEnabled(FirewallProfileType profileType, String groupName, Boolean enable) {
            if ((netFwPolicy == null))
                throw new InvalidOperationException();
            netFwPolicy.EnableRuleGroup(((Int32)(profileType)), groupName, enable);
        }
    }
}
