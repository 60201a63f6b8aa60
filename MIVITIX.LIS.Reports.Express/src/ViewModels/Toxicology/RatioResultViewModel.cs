/*
 * Turns an order-test into a ratio-style toxicology report row on top of BaseResultViewModel. Each
 * constructor computes the result, range and verification strings once, from either the stored
 * test or a preview config. The public getters then blank those values when the base marks the
 * result hidden.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Toxicology
{
    public class RatioResultViewModel : BaseResultViewModel
    {
        public RatioResultViewModel(M2MOrderTest ot, bool preview = false) : base(ot, preview)
        {
            // Ratio and IgRatio tests show the formatted numeric result against the reference
            // range; any other type shows the report-as text against the cutoff, and a cancelled
            // test shows "CX".
            bool forward = ot.Test.Type == TestType.Ratio || ot.Test.Type == TestType.IgRatio;
            resultValue = TestCancelled ? "CX" : forward ? ot.ResultFormatted() : ot.GetReportAs();
            valueReferenceRange = forward ? ot.ReferenceRange : ot.GetCutoff();
            toxicologyVerificationValue = ot.Test.ResultType == MIVITIX.Core.Shared.Enums.ResultType.isFlag ? ot.GetFlag() : ot.GetToxicologyVerification();
            ParentTestName = ot.ParentTestName();
        }

        public RatioResultViewModel(M2MOrderTest ot, ToxicologyPreviewResultConfig previewResult) : base(ot, true)
        {
            toxicologyVerificationValue = previewResult.ToxicologyVerificationValue;
            resultValue = previewResult.ReportAs;
            valueReferenceRange = previewResult.CutOff;
            ParentTestName = ot.ParentTestName();
        }

        /// <summary>
        /// A cancelled test keeps showing "CX" even when the result is hidden.
        /// </summary>
        public string ReportAs => !IsResultHidden || TestCancelled ? resultValue : string.Empty;
        public string CutOff => IsResultHidden ? string.Empty : valueReferenceRange;
        public string ToxicologyVerificationValue => IsResultHidden ? string.Empty : toxicologyVerificationValue;
        public string ParentTestName { get; set; }

        private readonly string resultValue;
        private readonly string valueReferenceRange;
        private readonly string toxicologyVerificationValue;
    }
}
