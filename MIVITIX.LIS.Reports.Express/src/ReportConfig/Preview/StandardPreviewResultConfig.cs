/*
 * Carries one standard result for preview as display strings: value, alternate form, unit,
 * reference range, flag, comment and clinical range. These sit beside the fields every preview
 * config here shares.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Enums;

namespace MIVITIX.LIS.Reports.Express.ReportConfig.Preview
{
    public class StandardPreviewResultConfig : IPreviewResultConfig{
        public StandardPreviewResultConfig() {}
        public ReportCategory Category { get; set; }
        public int OrderId { get; set; }
        public int TestId { get; set; }
        public string Result { get; set; }
        public string ResultAs { get; set; }
        public string MeasuringUnit { get; set; }
        public string ReferenceRange { get; set; }
        public string Flag { get; set; }
        public string ResultComment { get; set; }
        public string ClinicalRange { get; set; }
        /// <summary>
        /// Nullable, so an unset result type stays null instead of taking the enum's zero value.
        /// </summary>
        public ResultType? ResultType { get; set; }
        public bool ShowAllTest { get; set; }
    }
}
