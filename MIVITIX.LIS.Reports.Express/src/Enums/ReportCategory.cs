namespace MIVITIX.LIS.Reports.Express.Enums
{
    /// <summary>
    /// Category on result preview
    /// </summary>
    public enum ReportCategory
    {
        /// <summary>
        /// Explicit values keep the numbers stable if this category is stored or compared as an
        /// integer.
        /// </summary>
        Standard = 0,

        Microbiology= 1,

        Toxicology= 2,

        Pathology= 3,
    }
}
