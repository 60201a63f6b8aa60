namespace MIVITIX.LIS.Reports.Local.Data
{
    /// <summary>
    /// These values are subreport names matched as plain strings, so renaming a constant's value
    /// breaks the lookup even though the code still compiles. RequiredInfo's value differs from its
    /// constant name.
    /// </summary>
    public static class ReportBuilderSubReports
    {
        /// <summary>
        /// Required information
        /// </summary>
        public const string RequiredInfo = "RequiredInfoFax";

        /// <summary>
        /// sub Missing information
        /// </summary>
        public const string SubMissingInfo = "SubMissingInfo";

        /// <summary>
        /// Sub BillingInfoRequeriment
        /// </summary>
        public const string SubBillingInfoReq = "SubBillingInfoReq";

        /// <summary>
        /// SubDiagnosesRequeriment
        /// </summary>
        public const string SubDiagnosesReq = "SubDiagnosesReq";
    }
}
