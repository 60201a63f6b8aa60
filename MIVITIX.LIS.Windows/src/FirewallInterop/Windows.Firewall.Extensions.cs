/*
 * Translates firewall objects between the program's own FirewallRule, FirewallPort and
 * FirewallAuthorizeApp types and the COM interfaces of the Windows Firewall type library, in both
 * directions. The To methods look up a COM class by ProgID, create it with Activator and copy each
 * property onto it. The From methods read a COM object into a new managed object. Enum values
 * cross the boundary through switch-based helpers, each of which sends any unmatched value to a
 * fallback member. The rule and authorized-application builders return null when the COM class
 * cannot be made, while the open-port builder throws InvalidOperationException.
 */
using System;

namespace FirewallInterop
{
    /// <summary>
    /// Holds only extension methods, so callers convert with calls such as rule.ToComRule() or
    /// comRule.FromComRule().
    /// </summary>
    internal static class FirewallMapper
    {
        // Firewall types
        private const string FirewallRuleProgId = "HNetCfg.FWRule";
        /// <summary>
        /// ProgID resolved in ToComOpenPort; if it is not registered that method throws instead of
        /// returning null.
        /// </summary>
        private const string FirewallOpenPortProgId = "HNetCfg.FWOpenPort";
        /// <summary>
        /// ProgID resolved in ToComAuthorizedApp, where a missing registration makes the method
        /// return null.
        /// </summary>
        private const string FirewallAuthorizedAppProgId = "HNetCfg.FwAuthorizedApplication";

        #region FirewallRule
        /// <summary>
        ///     Creates a new Firewall Rule form a FirewallRule object
        /// </summary>
        /// <param name="source">FirewallRule object</param>
        /// <returns>Firewall Rule</returns>
        internal static NetFwTypeLib.INetFwRule ToComRule(
            this MIVITIX.LIS.Windows.Firewall.FirewallRule source)
        {
            // If the type doesn't exist the operating system is not supported
            Type firewallRuleType = Type.GetTypeFromProgID(FirewallRuleProgId);
            // The single-argument GetTypeFromProgID returns null rather than throwing when the
            // ProgID is not registered, so this check is the only guard.
            if (firewallRuleType == null)
            {
                // Callers must test the result for null; no exception tells them the firewall
                // class was unavailable.
                return null;
            }
            // Return null if Firewall Rule type cannot be created
            if (!(Activator.CreateInstance(firewallRuleType) is NetFwTypeLib.INetFwRule firewallRule))
            {
                // The pattern match also gives null when the created object does not implement
                // INetFwRule, so both failure cases look the same to the caller.
                return null;
            }

            // Set source properties to the Firewall Rule
            firewallRule.Name = source.Name;
            // Allow and Block map directly; any other action value becomes NET_FW_ACTION_MAX.
            firewallRule.Action = source.Action.ToNativeAction();
            firewallRule.ApplicationName = source.ApplicationName;
            firewallRule.Description = source.Description;
            // Inbound and Outbound map directly; anything else becomes NET_FW_RULE_DIR_MAX.
            firewallRule.Direction = source.Direction.ToNativeDirection();
            firewallRule.EdgeTraversal = source.EdgeTraversal;
            firewallRule.Enabled = source.Enabled;
            firewallRule.Grouping = source.Grouping;
            firewallRule.InterfaceTypes = source.InterfaceTypes;
            firewallRule.Interfaces = source.Interfaces;
            firewallRule.LocalAddresses = source.LocalAddresses;
            // The COM property is an int, so the mapped enum is cast; Private, for example,
            // becomes NET_FW_PROFILE2_PRIVATE and then its integer value, and any unmatched
            // profile becomes NET_FW_PROFILE2_ALL.
            firewallRule.Profiles = (int)source.Profiles.ToNativeProfile();
            // Protocol is set before RemotePorts and LocalPorts because INetFwRule accepts port
            // values only once the protocol is TCP or UDP; keep this order if properties are added
            // or moved. Tcp and Udp map directly and everything else becomes ANY.
            firewallRule.Protocol = (int)source.Protocol.ToNativeProtocol();
            // Skipped when null so the COM object keeps its own default instead of being given a
            // null string.
            if (source.RemotePorts != null) firewallRule.RemotePorts = source.RemotePorts;
            // The interop interface names this member serviceName in lower case, unlike the
            // managed ServiceName.
            firewallRule.serviceName = source.ServiceName;

            // Set the optional properties
          
            if (source.IcmpTypesAndCodes != null) firewallRule.IcmpTypesAndCodes = source.IcmpTypesAndCodes;
            if(source.LocalPorts != null)firewallRule.LocalPorts = source.LocalPorts;
            if(source.RemoteAddresses != null)firewallRule.RemoteAddresses = source.RemoteAddresses;

            // The rule is only built here; nothing in this method adds it to a firewall policy.
            return firewallRule;
        }

        /// <summary>
        ///     Creates a new FirewallRule fom a Firewall Rule
        /// </summary>
        /// <param name="source">Firewall Rule</param>
        /// <returns>FirewallRule</returns>
        internal static MIVITIX.LIS.Windows.Firewall.FirewallRule FromComRule(
            this NetFwTypeLib.INetFwRule source)
        {
            if (source == null)
            {
                // Unlike ToComRule, the reverse direction rejects null input with an exception.
                throw new ArgumentNullException("source");
            }

            // Every property is copied; Profiles and Protocol are ints on the COM side and are
            // cast to their interop enums before mapping. A combined profile mask such as private
            // plus public matches no single case and comes back as All, and a protocol number
            // other than TCP or UDP comes back as Any, so these values do not survive a round trip
            // unchanged.
            return new MIVITIX.LIS.Windows.Firewall.FirewallRule
            {
                Action = source.Action.FromNativeAction(),
                ApplicationName = source.ApplicationName,
                Description = source.Description,
                Direction = source.Direction.FromNativeDirection(),
                EdgeTraversal = source.EdgeTraversal,
                Enabled = source.Enabled,
                Grouping = source.Grouping,
                IcmpTypesAndCodes = source.IcmpTypesAndCodes,
                InterfaceTypes = source.InterfaceTypes,
                Interfaces = source.Interfaces,
                LocalAddresses = source.LocalAddresses,
                LocalPorts = source.LocalPorts,
                Name = source.Name,
                Profiles = ((NetFwTypeLib.NET_FW_PROFILE_TYPE2_)source.Profiles).FromNativeProfile(),
                Protocol = ((NetFwTypeLib.NET_FW_IP_PROTOCOL_)source.Protocol).FromNativeProtocol(),
                RemoteAddresses = source.RemoteAddresses,
                RemotePorts = source.RemotePorts,
                ServiceName = source.serviceName
            };
        }
        #endregion

        #region FirewallPort
        /// <summary>
        ///     Creates a new FirewallPort from a Firewall Port
        /// </summary>
        /// <param name="source">Firewall Port</param>
        /// <returns>FirewallPort</returns>
        internal static MIVITIX.LIS.Windows.Firewall.FirewallPort FromComOpenPort(
            this NetFwTypeLib.INetFwOpenPort source)
        {
            if (source == null)
            {
                // A null source is rejected before any property is read.
                throw new ArgumentNullException("source");
            }
            // IpVersion, Scope and Protocol go through the FromNative helpers; Protocol is already
            // typed as the interop enum here, so no cast is needed as in FromComRule.
            return new MIVITIX.LIS.Windows.Firewall.FirewallPort
            {
                Name = source.Name,
                Enabled = source.Enabled,
                IpVersion = source.IpVersion.FromNativeIpVersion(),
                RemoteAddresses = source.RemoteAddresses,
                Scope = source.Scope.FromNativeScope(),
                Port = source.Port,
                Protocol = source.Protocol.FromNativeProtocol()
            };
        }


        /// <summary>
        ///     Creates a new Firewall Port from a FirewallPort object
        /// </summary>
        /// <param name="source">FirewallPort</param>
        /// <returns>Firewall Port</returns>
        internal static NetFwTypeLib.INetFwOpenPort ToComOpenPort(
            this MIVITIX.LIS.Windows.Firewall.FirewallPort source)
        {
            if (source == null)
            {
                // A null source is rejected before any COM object is created.
                throw new ArgumentNullException("source");
            }

            // Resolves the open-port COM class by its ProgID.
            Type firewallOpenPort = Type.GetTypeFromProgID(FirewallOpenPortProgId);
            if (firewallOpenPort == null)
            {
                // This builder throws when the ProgID is not registered, while ToComRule and
                // ToComAuthorizedApp return null in the same case.
                throw new InvalidOperationException();
            }

            if (!(Activator.CreateInstance(firewallOpenPort) is NetFwTypeLib.INetFwOpenPort openPort))
            {
                // Also thrown when the created object does not implement INetFwOpenPort.
                throw new InvalidOperationException();
            }

            openPort.Enabled = source.Enabled;
            // Any or an unmatched version becomes NET_FW_IP_VERSION_ANY.
            openPort.IpVersion = source.IpVersion.ToNativeIpVersion();
            openPort.Name = source.Name;
            openPort.RemoteAddresses = source.RemoteAddresses;
            // All or an unmatched scope becomes NET_FW_SCOPE_ALL.
            openPort.Scope = source.Scope.ToNativeScope();
            openPort.Port = source.Port;
            // Only Tcp and Udp map directly; any other value becomes NET_FW_IP_PROTOCOL_ANY.
            openPort.Protocol = source.Protocol.ToNativeProtocol();

            // The caller receives the filled object; nothing here adds it to a firewall policy.
            return openPort;
        }
        #endregion

        #region FirewallAuthorizeApp
        /// <summary>
        ///     Creates a new Firewall Authorized Application from a FirewallAuthorizeApp object
        /// </summary>
        /// <param name="source">FirewallAuthorizeApp</param>
        /// <returns>Firewall Authorized Application</returns>
        internal static NetFwTypeLib.INetFwAuthorizedApplication ToComAuthorizedApp(
            this MIVITIX.LIS.Windows.Firewall.FirewallAuthorizeApp source)
        {
            // If the type doesn't exist the operating system is not supported
            Type firewallAuthorizedApp = Type.GetTypeFromProgID(FirewallAuthorizedAppProgId);
            // GetTypeFromProgID returns null when the ProgID is not registered, which is the case
            // this check covers.
            if (firewallAuthorizedApp == null)
            {
                // Callers must test for null, since no exception signals the missing class.
                return null;
            }
            // return null if Firewall Authorized Application type cannot be created
            if (!(Activator.CreateInstance(firewallAuthorizedApp) is NetFwTypeLib.INetFwAuthorizedApplication
                firewallAuthorizedApplication))
            {
                // Also null when the created object does not implement
                // INetFwAuthorizedApplication.
                return null;
            }

            // Set source properties to the Firewall Authorized Application
            firewallAuthorizedApplication.Name = source.Name;
            firewallAuthorizedApplication.Enabled = source.Enabled;
            // Any or an unmatched version becomes NET_FW_IP_VERSION_ANY.
            firewallAuthorizedApplication.IpVersion = source.IpVersion.ToNativeIpVersion();
            firewallAuthorizedApplication.ProcessImageFileName = source.ProcessImageFileName;
            firewallAuthorizedApplication.RemoteAddresses = source.RemoteAddresses;
            // All or an unmatched scope becomes NET_FW_SCOPE_ALL.
            firewallAuthorizedApplication.Scope = source.Scope.ToNativeScope();
            // Only built and returned; registering the application with the firewall is not done
            // here.
            return firewallAuthorizedApplication;
        }

        /// <summary>
        ///     Creates a new FirewallAuthorizeApp from a Firewall Authorized Application
        /// </summary>
        /// <param name="source">Firewall Authorized Application</param>
        /// <returns>FirewallAuthorizeApp</returns>
        internal static MIVITIX.LIS.Windows.Firewall.FirewallAuthorizeApp
            FromComAuthorizedApp(this NetFwTypeLib.INetFwAuthorizedApplication source)
        {
            if (source == null)
            {
                // A null source is rejected before any property is read.
                throw new ArgumentNullException("source");
            }
            // IpVersion and Scope are mapped back through the FromNative helpers; the other
            // properties are copied as they are.
            return new MIVITIX.LIS.Windows.Firewall.FirewallAuthorizeApp
            {
                Name = source.Name,
                Enabled = source.Enabled,
                IpVersion = source.IpVersion.FromNativeIpVersion(),
                ProcessImageFileName = source.ProcessImageFileName,
                RemoteAddresses = source.RemoteAddresses,
                Scope = source.Scope.FromNativeScope()
            };
        }

        #endregion

        #region Firewall Enum Conversion Methods

        /// <summary>
        ///     Converts a FirewallIpVersion (FirewallRule) to a NET_FW_IP_VERSION_
        /// </summary>
        /// <param name="ipVersion">FirewallIpVersion</param>
        /// <returns>NET_FW_IP_VERSION_</returns>
        private static NetFwTypeLib.NET_FW_IP_VERSION_ ToNativeIpVersion(
            this MIVITIX.LIS.Windows.Firewall.Enums.FirewallIpVersion ipVersion)
        {
            // Max, V4 and V6 map to their named counterparts; Any and every unmatched value fall
            // to the default.
            switch (ipVersion)
            {
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallIpVersion.Max:
                    return NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_MAX;
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallIpVersion.V4:
                    return NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_V4;
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallIpVersion.V6:
                    return NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_V6;
                default:
                    return NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY;
            }
        }

        /// <summary>
        ///     Converts a FirewallScope (FirewallRule) to NET_FW_SCOPE_
        /// </summary>
        /// <param name="scope">FirewallScope</param>
        /// <returns>NET_FW_SCOPE_</returns>
        private static NetFwTypeLib.NET_FW_SCOPE_ ToNativeScope(
            this MIVITIX.LIS.Windows.Firewall.Enums.FirewallScope scope)
        {
            // Max, LocalSubnet and Custom map to their counterparts; All and every unmatched value
            // become NET_FW_SCOPE_ALL.
            switch (scope)
            {
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallScope.Max:
                    return NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_MAX;
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallScope.LocalSubnet:
                    return NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_LOCAL_SUBNET;
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallScope.Custom:
                    return NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_CUSTOM;
                default:
                    return NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_ALL;
            }
        }

        /// <summary>
        ///     Converts a FirewallProtocol to NET_FW_IP_PROTOCOL_
        /// </summary>
        /// <param name="protocol">FirewallProtocol</param>
        /// <returns>NET_FW_IP_PROTOCOL_</returns>
        private static NetFwTypeLib.NET_FW_IP_PROTOCOL_ ToNativeProtocol(
            this MIVITIX.LIS.Windows.Firewall.Enums.FirewallProtocolPort protocol)
        {
            // The default case listed first only breaks out of the switch, so unmatched values,
            // Any among them, reach the final return of NET_FW_IP_PROTOCOL_ANY.
            switch (protocol)
            {
                default:
                    break;
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallProtocolPort.Tcp:
                    return NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallProtocolPort.Udp:
                    return NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
            }

            return NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY;
        }

        /// <summary>
        ///     Converts a FirewallRuleAction to NET_FW_ACTION_
        /// </summary>
        /// <param name="action">FirewallRuleAction</param>
        /// <returns>NET_FW_ACTION_</returns>
        internal static NetFwTypeLib.NET_FW_ACTION_ ToNativeAction(
            this MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleAction action)
        {
            // Internal rather than private, so other code in the assembly can call it directly.
            // Values other than Allow and Block become NET_FW_ACTION_MAX.
            switch (action)
            {
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleAction.Allow:
                    return NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleAction.Block:
                    return NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_BLOCK;
                default:
                    return NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_MAX;
            }
        }

        /// <summary>
        ///     Converts a FirewallRuleDirection to NET_FW_RULE_DIRECTION_
        /// </summary>
        /// <param name="direction">FirewallRuleDirection</param>
        /// <returns>NET_FW_RULE_DIRECTION_</returns>
        private static NetFwTypeLib.NET_FW_RULE_DIRECTION_ ToNativeDirection(
            this MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleDirection direction)
        {
            // Values other than Inbound and Outbound become NET_FW_RULE_DIR_MAX.
            switch (direction)
            {
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleDirection.Inbound:
                    return NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleDirection.Outbound:
                    return NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;
                default:
                    return NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_MAX;
            }
        }

        /// <summary>
        ///     Converts a FirewallProfileType to NET_FW_PROFILE_TYPE2_
        /// </summary>
        /// <param name="profiles">FirewallProfileType</param>
        /// <returns>NET_FW_PROFILE_TYPE2_</returns>
        internal static NetFwTypeLib.NET_FW_PROFILE_TYPE2_ ToNativeProfile(
            this MIVITIX.LIS.Windows.Firewall.Enums.FirewallProfileType profiles)
        {
            // Internal like ToNativeAction, so it can be used outside this class. Only the three
            // single profiles map one to one; All and any other value become NET_FW_PROFILE2_ALL.
            switch (profiles)
            {
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallProfileType.Private:
                    return NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE;
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallProfileType.Public:
                    return NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC;
                case MIVITIX.LIS.Windows.Firewall.Enums.FirewallProfileType.Domain:
                    return NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN;
                default:
                    return NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_ALL;
            }
        }

        /// <summary>
        ///     Converts a NET_FW_IP_PROTOCOL_ to a FirewallProtocol
        /// </summary>
        /// <param name="protocol">NET_FW_IP_PROTOCOL_</param>
        /// <returns>FirewallProtocol</returns>
        private static MIVITIX.LIS.Windows.Firewall.Enums.FirewallProtocolPort FromNativeProtocol(
            this NetFwTypeLib.NET_FW_IP_PROTOCOL_ protocol)
        {
            // Shared by FromComRule, which first casts the rule's integer protocol, and
            // FromComOpenPort. Every protocol other than TCP and UDP, ICMP for example, comes back
            // as Any.
            switch (protocol)
            {
                case NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallProtocolPort.Tcp;
                case NetFwTypeLib.NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallProtocolPort.Udp;
                default:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallProtocolPort.Any;
            }
        }

        /// <summary>
        ///     Converts a NET_FW_RULE_DIRECTION_ to a FirewallRuleDirection
        /// </summary>
        /// <param name="direction">NET_FW_RULE_DIRECTION_</param>
        /// <returns>FirewallRuleDirection</returns>
        private static MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleDirection FromNativeDirection(
            this NetFwTypeLib.NET_FW_RULE_DIRECTION_ direction)
        {
            // Values other than in and out, including NET_FW_RULE_DIR_MAX, become Max.
            switch (direction)
            {
                case NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleDirection.Inbound;
                case NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleDirection.Outbound;
                default:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleDirection.Max;
            }
        }

        /// <summary>
        ///     Converts a NET_FW_ACTION_ type to FirewallRuleAction
        /// </summary>
        /// <param name="action">NET_FW_ACTION_ type</param>
        /// <returns>FirewallRuleAction</returns>
        private static MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleAction FromNativeAction(
            this NetFwTypeLib.NET_FW_ACTION_ action)
        {
            // Values other than allow and block become Max, matching how ToNativeAction maps Max
            // back to NET_FW_ACTION_MAX.
            switch (action)
            {
                case NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_ALLOW:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleAction.Allow;
                case NetFwTypeLib.NET_FW_ACTION_.NET_FW_ACTION_BLOCK:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleAction.Block;
                default:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallRuleAction.Max;
            }
        }

        /// <summary>
        ///     Converts a NET_FW_PROFILE_TYPE2_ to FirewallProfileType
        /// </summary>
        /// <param name="profiles">NET_FW_PROFILE_TYPE2_</param>
        /// <returns>FirewallProfileType</returns>
        private static MIVITIX.LIS.Windows.Firewall.Enums.FirewallProfileType FromNativeProfile(
            this NetFwTypeLib.NET_FW_PROFILE_TYPE2_ profiles)
        {
            // Only the exact single-profile values match; a mask holding more than one profile, or
            // NET_FW_PROFILE2_ALL, becomes All.
            switch (profiles)
            {
                case NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallProfileType.Private;
                case NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallProfileType.Public;
                case NetFwTypeLib.NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallProfileType.Domain;
                default:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallProfileType.All;
            }
        }

        /// <summary>
        ///     Converts a NET_FW_IP_VERSION_ to FirewallIpVersion
        /// </summary>
        /// <param name="ipVersion">NET_FW_IP_VERSION_</param>
        /// <returns>FirewallIpVersion</returns>
        private static MIVITIX.LIS.Windows.Firewall.Enums.FirewallIpVersion FromNativeIpVersion(
            this NetFwTypeLib.NET_FW_IP_VERSION_ ipVersion)
        {
            // NET_FW_IP_VERSION_ANY and any unmatched value become Any.
            switch (ipVersion)
            {
                case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_MAX:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallIpVersion.Max;
                case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_V4:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallIpVersion.V4;
                case NetFwTypeLib.NET_FW_IP_VERSION_.NET_FW_IP_VERSION_V6:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallIpVersion.V6;
                default:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallIpVersion.Any;
            }
        }

        /// <summary>
        ///     Converts a NET_FW_SCOPE_ to FirewallScope
        /// </summary>
        /// <param name="scope">NET_FW_SCOPE_</param>
        /// <returns>FirewallScope</returns>
        private static MIVITIX.LIS.Windows.Firewall.Enums.FirewallScope FromNativeScope(
            this NetFwTypeLib.NET_FW_SCOPE_ scope)
        {
            // NET_FW_SCOPE_ALL and any unmatched value become All.
            switch (scope)
            {
                case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_MAX:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallScope.Max;
                case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_LOCAL_SUBNET:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallScope.LocalSubnet;
                case NetFwTypeLib.NET_FW_SCOPE_.NET_FW_SCOPE_CUSTOM:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallScope.Custom;
                default:
                    return MIVITIX.LIS.Windows.Firewall.Enums.FirewallScope.All;
            }
        }

        #endregion
    }
}
