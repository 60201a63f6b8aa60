/*
 * Describes one pathology report entry for preview. It holds its own Id, report id and name, Sort
 * value, key, status and comment, alongside the OrderId, TestId, Category and ShowAllTest fields
 * that every preview config here carries.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Enums;

namespace MIVITIX.LIS.Reports.Express.ReportConfig.Preview
{
    public class PathologyPreviewResultConfig : IPreviewResultConfig{
        public PathologyPreviewResultConfig() {}
        public int Id { get; set; }
        public ReportCategory Category { get; set; }
        public int OrderId { get; set; }
        public int TestId { get; set; }
        public int Sort { get; set; }
        public int ReportId { get; set; }
        public string ReportName { get; set; }
        public string Key { get; set; }
        public PathologyReportStatus Status { get; set; }
        public string Comment { get; set; }
        public bool ShowAllTest { get; set; }
    }
}
