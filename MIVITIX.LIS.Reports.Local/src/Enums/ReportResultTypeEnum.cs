namespace MIVITIX.LIS.Reports.Local.Enums
{
    /// <summary>
    /// Types of report that can be built
    /// </summary>
    public enum ReportResultTypeEnum
    {
        /// <summary>
        /// The standard result
        /// </summary>
        StandardResult,

        /// <summary>
        /// The micro result
        /// </summary>
        MicroResult,

        /// <summary>
        /// The alpha result
        /// </summary>
        AlphaResult,

        /// <summary>
        /// The pathology result
        /// </summary>
        PathologyResult
    }
}
