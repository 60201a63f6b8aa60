/*
 * Has the same fields as OrderPreviewResultConfig: order and test ids, category and show-all flag,
 * with no result data. Only the class type differs.
 */
using MIVITIX.LIS.Reports.Express.Enums;

namespace MIVITIX.LIS.Reports.Express.ReportConfig.Preview
{
    public class TestPreviewResultConfig : IPreviewResultConfig{
        public TestPreviewResultConfig() {}
        public int OrderId { get; set; }
        public int TestId { get; set; }
        public ReportCategory Category { get; set; }
        public bool ShowAllTest { get; set; }
    }
}
