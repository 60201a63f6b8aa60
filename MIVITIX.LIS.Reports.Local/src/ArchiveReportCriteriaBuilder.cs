namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>
    /// The owner-parameter key under which a caller hands TestVolumeReportBuilder its archive filters
    /// (a List of Order expressions).
    /// </summary>
    public static class ArchiveReportCriteriaBuilder
    {
        public const string ArchiveReportCriteria = nameof(ArchiveReportCriteria);
    }
}
