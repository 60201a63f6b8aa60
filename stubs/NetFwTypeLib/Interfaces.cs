// Stand-in for the interfaces of the Windows firewall COM type library (NetFwTypeLib): the firewall manager and policy
// objects, their collections, and the rule, open-port and authorized-application objects.
using System.Collections;

namespace NetFwTypeLib
{
    public interface INetFwMgr
    {
        INetFwPolicy LocalPolicy { get; }
    }

    public interface INetFwPolicy
    {
        INetFwProfile CurrentProfile { get; }
    }

    public interface INetFwProfile
    {
        INetFwAuthorizedApplications AuthorizedApplications { get; }

        INetFwOpenPorts GloballyOpenPorts { get; }
    }

    public interface INetFwAuthorizedApplications : IEnumerable
    {
        void Add(INetFwAuthorizedApplication app);

        void Remove(string imageFileName);
    }

    public interface INetFwOpenPorts : IEnumerable
    {
        void Add(INetFwOpenPort port);

        void Remove(int portNumber, NET_FW_IP_PROTOCOL_ ipProtocol);
    }

    public interface INetFwPolicy2
    {
        INetFwRules Rules { get; }

        bool IsRuleGroupEnabled(int profileTypesBitmask, string group);

        void EnableRuleGroup(int profileTypesBitmask, string group, bool enable);
    }

    public interface INetFwRules : IEnumerable
    {
        void Add(INetFwRule rule);

        void Remove(string name);

        INetFwRule Item(string name);
    }

    public interface INetFwRule
    {
        string Name { get; set; }

        string Description { get; set; }

        string ApplicationName { get; set; }

        string serviceName { get; set; }

        int Protocol { get; set; }

        string LocalPorts { get; set; }

        string RemotePorts { get; set; }

        string LocalAddresses { get; set; }

        string RemoteAddresses { get; set; }

        string IcmpTypesAndCodes { get; set; }

        NET_FW_RULE_DIRECTION_ Direction { get; set; }

        object Interfaces { get; set; }

        string InterfaceTypes { get; set; }

        bool Enabled { get; set; }

        string Grouping { get; set; }

        int Profiles { get; set; }

        bool EdgeTraversal { get; set; }

        NET_FW_ACTION_ Action { get; set; }
    }

    public interface INetFwOpenPort
    {
        string Name { get; set; }

        NET_FW_IP_VERSION_ IpVersion { get; set; }

        NET_FW_IP_PROTOCOL_ Protocol { get; set; }

        int Port { get; set; }

        NET_FW_SCOPE_ Scope { get; set; }

        string RemoteAddresses { get; set; }

        bool Enabled { get; set; }
    }

    public interface INetFwAuthorizedApplication
    {
        string Name { get; set; }

        string ProcessImageFileName { get; set; }

        NET_FW_IP_VERSION_ IpVersion { get; set; }

        NET_FW_SCOPE_ Scope { get; set; }

        string RemoteAddresses { get; set; }

        bool Enabled { get; set; }
    }
}
