/*
 * Carries preview settings through IPreviewResultConfig: a report category, order and test ids,
 * six result text fields and one flag, all plain auto-properties without validation.
 */
using MIVITIX.LIS.Reports.Express.Enums;

namespace MIVITIX.LIS.Reports.Express.ReportConfig.Preview
{
    public class ToxicologyPreviewResultConfig : IPreviewResultConfig
    {
        #region Public Properties

        public ReportCategory Category { get; set; }

        public int OrderId { get; set; }

        public int TestId { get; set; }

        public string ResultComment { get; set; }

        public string ToxicologyVerificationValue { get; set; }

        public string ReportAs { get; set; }

        public string CutOff { get; set; }

        public string SpecialResult { get; set; }

        public string ClinicalRangeComment { get; set; }
        /// <summary>
        /// Defaults to false, as any bool does, until a caller sets it.
        /// </summary>
        public bool ShowAllTest { get; set; }

        #endregion Public Properties
    }
}
