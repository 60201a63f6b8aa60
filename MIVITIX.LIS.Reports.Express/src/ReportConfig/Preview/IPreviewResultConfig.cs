/*
 * Identifies an order and a test, selects a ReportCategory, and carries a ShowAllTest flag for a
 * result preview.
 */
using MIVITIX.LIS.Reports.Express.Enums;

namespace MIVITIX.LIS.Reports.Express.ReportConfig.Preview
{
    /// <summary>
    ///  Specific configuration on preview report
    /// </summary>
    public interface IPreviewResultConfig
    {
        int OrderId { get; set; }

        int TestId { get; set; }

        ReportCategory Category { get; set; }

        bool ShowAllTest { get; set; }
    }
}
