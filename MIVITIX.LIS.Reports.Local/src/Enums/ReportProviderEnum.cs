namespace MIVITIX.LIS.Reports.Local.Enums
{
    /// <summary>
    /// Enumeration of the types of library to get reports
    /// </summary>
    public enum ReportProviderEnum
    {
        /// <summary>
        /// Report was generate with devExpress library
        /// </summary>
        DevExpressReport,

        /// <summary>
        /// Report was generate with Microsoft library
        /// </summary>
        SsrsReport
    }
}
