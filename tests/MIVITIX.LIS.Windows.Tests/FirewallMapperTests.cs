using FirewallInterop;
using MIVITIX.LIS.Windows.Firewall;
using MIVITIX.LIS.Windows.Firewall.Enums;
using NetFwTypeLib;
using Xunit;

namespace MIVITIX.LIS.Windows.Tests
{
    public class FirewallMapperTests
    {
        /// <summary>A firewall rule as the firewall hands it over.</summary>
        private class NativeRule : INetFwRule
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public string ApplicationName { get; set; }
            public string serviceName { get; set; }
            public int Protocol { get; set; }
            public string LocalPorts { get; set; }
            public string RemotePorts { get; set; }
            public string LocalAddresses { get; set; }
            public string RemoteAddresses { get; set; }
            public string IcmpTypesAndCodes { get; set; }
            public NET_FW_RULE_DIRECTION_ Direction { get; set; }
            public object Interfaces { get; set; }
            public string InterfaceTypes { get; set; }
            public bool Enabled { get; set; }
            public string Grouping { get; set; }
            public int Profiles { get; set; }
            public bool EdgeTraversal { get; set; }
            public NET_FW_ACTION_ Action { get; set; }
        }

        [Fact]
        public void RuleIsBuiltFromTheFirewallsRuleWithNativeValuesNarrowed()
        {
            var native = new NativeRule
            {
                Name = "MSDTC (TCP-In)",
                Grouping = "Distributed Transaction Coordinator",
                LocalPorts = "135",
                Enabled = true,
                Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW,
                Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN,
                Protocol = 6,
                Profiles = (int)(NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN | NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE),
            };

            FirewallRule rule = native.FromComRule();

            Assert.Equal("MSDTC (TCP-In)", rule.Name);
            Assert.Equal("Distributed Transaction Coordinator", rule.Grouping);
            Assert.Equal("135", rule.LocalPorts);
            Assert.True(rule.Enabled);
            Assert.Equal(FirewallRuleAction.Allow, rule.Action);
            Assert.Equal(FirewallRuleDirection.Inbound, rule.Direction);
            Assert.Equal(FirewallProtocolPort.Tcp, rule.Protocol);
            // Two profiles together match no single case and come back as All.
            Assert.Equal(FirewallProfileType.All, rule.Profiles);
        }
    }
}
