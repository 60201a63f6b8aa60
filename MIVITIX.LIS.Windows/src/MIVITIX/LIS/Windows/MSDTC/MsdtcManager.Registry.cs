namespace MIVITIX.LIS.Windows.MSDTC {
    /// <summary>
    /// Where MSDTC keeps its settings under HKEY_LOCAL_MACHINE: the network DTC access values in
    /// the Security subkey, the RPC security values in the MSDTC key itself.
    /// </summary>
    public partial class MsdtcManager {
        private const string MsdtcPath = @"SOFTWARE\Microsoft\MSDTC\Security";
        private const string MsdtcSecurityPath = @"SOFTWARE\Microsoft\MSDTC";

        private const string SecurityNetworkDtcAccess = "NetworkDtcAccess";
        private const string SecurityNetworkDtcAccessTransactions = "NetworkDtcAccessTransactions";
        private const string SecurityNetworkDtcAccessAdmin = "NetworkDtcAccessAdmin";
        private const string SecurityNetworkDtcAccessClients = "NetworkDtcAccessClients";
        private const string SecurityNetworkDtcAccessInbound = "NetworkDtcAccessInbound";
        private const string SecurityNetworkDtcAccessOutbound = "NetworkDtcAccessOutbound";

        private const string FallbackToUnsecureRpcIfNecessary = "FallbackToUnsecureRPCIfNecessary";
        private const string AllowOnlySecureRpcCalls = "AllowOnlySecureRpcCalls";
        private const string TurnOffRpcSecurity = "TurnOffRpcSecurity";
    }
}
