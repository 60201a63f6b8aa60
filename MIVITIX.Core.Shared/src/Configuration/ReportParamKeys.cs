namespace MIVITIX.Core.Shared.Configuration
{
    /// <summary>
    /// Names of report parameters and data sources, also used as setting keys.
    /// </summary>
    public static class ReportParamKeys
    {
        public const string ReportAddress = "ReportAddress";
        public const string ReportUsername = "ReportUsername";
        public const string ReportPassword = "ReportPassword";
        public const string ReportDomain = "ReportDomain";
        public const string UseWindowsAuthentication = "UseWindowsAuthentication";
        public const string Orders = "Orders";
        public const string RefLabName = "RefLabName";
        public const string RefLabPhone = "RefLabPhone";
        public const string RefLabFax = "RefLabFax";
    }
}
