/*
 * Holds one pathology test entry: identifiers, display text, a sort value and a
 * PathologyReportStatus, all as plain settable properties.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels
{
    using MIVITIX.Core.Shared.Enums;

    public class PathologyResultViewModel
    {
        public int TestId { get; set; }

        public string TestName { get; set; }

        /// <summary>
        /// TestStatusFormatted is separate text and is not derived from Status here.
        /// </summary>
        public string TestStatusFormatted { get; set; }

        public string ResultComment { get; set; }

        public string ResultTitle { get; set; }

        public int ReportId { get; set; }

        public int Sort { get; set; }

        public int OrderId { get; set; }

        public PathologyReportStatus Status { get; set; }
    }
}
