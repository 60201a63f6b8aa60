namespace MIVITIX.LIS.Reports.Local.Utils
{
    /// <summary>
    /// These values are report parameter names matched as plain strings, so changing one compiles
    /// but no longer matches. Attention and AttentionComment have values that differ from their
    /// constant names.
    /// </summary>
    public static class ReportBuilderParameters
    {
        /// <summary>
        /// The start date
        /// </summary>
        public const string StartDate = "StartDate";

        /// <summary>
        /// The end date
        /// </summary>
        public const string EndDate = "EndDate";

        /// <summary>
        /// The filters
        /// </summary>
        public const string Filters = "Filters";

        #region Missing User Information

        /// <summary>
        /// The attention of the client coverpage
        /// </summary>
        public const string Attention = "AttentionCoverPage";

        /// <summary>
        /// The attention comment of the client coverpage
        /// </summary>
        public const string AttentionComment = "CommentcoverPage";

        #endregion Missing User Information
    }
}
