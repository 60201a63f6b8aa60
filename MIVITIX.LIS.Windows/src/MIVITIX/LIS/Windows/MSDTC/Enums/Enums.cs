namespace MIVITIX.LIS.Windows.MSDTC.Enums {
    /// <summary>
    /// Each MSDTC setting is a registry DWORD: 0 switches it off, 1 switches it on.
    /// </summary>
    public enum NetworkDtcAccessStatus {
        Disabled,
        Enabled,
    }

    public enum NetworkDtcAccessTransactionsStatus {
        Disabled,
        Enabled,
    }

    public enum NetworkDtcAccessAdmin {
        Disabled,
        Enabled,
    }

    public enum NetworkDtcAccessClients {
        Disabled,
        Enabled,
    }

    public enum NetworkDtcAccessInboundStatus {
        Disabled,
        Enabled,
    }

    public enum NetworkDtcAccessOutboundStatus {
        Disabled,
        Enabled,
    }

    public enum FallbackToUnsecureRPCIfNecessaryStatus {
        Disabled,
        Enabled,
    }

    public enum AllowOnlySecureRpcCallsStatus {
        Disabled,
        Enabled,
    }

    public enum TurnOffRpcSecurityStatus {
        Disabled,
        Enabled,
    }
}
