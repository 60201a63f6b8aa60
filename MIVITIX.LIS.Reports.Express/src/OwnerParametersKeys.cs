namespace MIVITIX.LIS.Reports.Express
{
    /// <summary>Names of the owner parameters the builders read (DefaultReportBuilder, CumulativeResultBuilder).</summary>
    public static class OwnerParametersKeys
    {
        public const string DisplayReportWorkOrderLogo = "DisplayReportWorkOrderLogo";
        public const string Start = "Start";
        public const string End = "End";
    }
}
