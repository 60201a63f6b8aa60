/*
 * Carries only the OrderId, TestId, Category and ShowAllTest fields that every preview config here
 * has, with no result data.
 */
using MIVITIX.LIS.Reports.Express.Enums;

namespace MIVITIX.LIS.Reports.Express.ReportConfig.Preview
{
    public class OrderPreviewResultConfig : IPreviewResultConfig{
        public OrderPreviewResultConfig() {}
        public int OrderId { get; set; }
        public int TestId { get; set; }
        public ReportCategory Category { get; set; }
        public bool ShowAllTest { get; set; }
    }
}
