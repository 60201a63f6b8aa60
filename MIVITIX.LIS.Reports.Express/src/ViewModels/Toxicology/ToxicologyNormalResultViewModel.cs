/*
 * Builds a standard toxicology result row, adding group, panel and sort keys to the
 * BaseResultViewModel data so rows can be grouped under their panel. Like the ratio row, it stores
 * raw report values from either the test or a preview config. Getters then hide those values based
 * on base-class flags.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Toxicology
{
    public class ToxicologyNormalResultViewModel : BaseResultViewModel, IOrderCode
    {
        public ToxicologyNormalResultViewModel(M2MOrderTest ot, bool preview = false) : base(ot, preview)
        {
            GroupTestName = ot.Test.TestGroupName();
            // A Panel or Profile test names itself as parent; any other test takes its parent's
            // name.
            ParentTestName = IsParentTest(ot) ? ot.Test.ShortName : ot.ParentTestName();
            TestSort = ot.Test.Sort;
            // A test without a parent sorts as its own panel, and a test without a group gets
            // ordinal 99, which places it after lower ordinals.
            PanelSort = ot.ParentTest?.Sort ?? ot.Test.Sort;
            GroupTestOrder = ot.Test.TestGroup?.OrdinalNumber ?? 99;
            toxicologyVerificationValue = ot.Test.ResultType == MIVITIX.Core.Shared.Enums.ResultType.isFlag ? ot.GetFlag() : ot.GetToxicologyVerification();
            reportAs = ot.GetReportAs();
            cutOff = ot.GetCutoff();
        }

        public ToxicologyNormalResultViewModel(M2MOrderTest ot, ToxicologyPreviewResultConfig previewResult) : base(ot, true)
        {
            GroupTestName = ot.Test.TestGroupName();
            ParentTestName = IsParentTest(ot) ? ot.Test.ShortName : ot.ParentTestName();
            // Only the preview constructor fills this; the other constructor leaves it null.
            CommentParentTest = IsParentTest(ot) ? ot.Test.ResultReportComments : ot.ParentTest != null ? ot.ParentTest.ResultReportComments : string.Empty;
            TestSort = ot.Test.Sort;
            PanelSort = ot.ParentTest?.Sort ?? ot.Test.Sort;
            GroupTestOrder = ot.Test.TestGroup?.OrdinalNumber ?? 99;
            toxicologyVerificationValue = previewResult.ToxicologyVerificationValue;
            reportAs = previewResult.ReportAs;
            cutOff = previewResult.CutOff;
        }

        public string GroupTestName { get; set; }
        public string ParentTestName { get; set; }
        public string CommentParentTest { get; set; }
        public int GroupTestOrder { get; set; }
        public int PanelSort { get; set; }
        public string ToxicologyVerificationValue => IsResultHidden ? string.Empty : toxicologyVerificationValue;
        /// <summary>
        /// Canceled blanks the value outright; otherwise a cancelled test shows "CX", and only then
        /// does hiding apply.
        /// </summary>
        public string ReportAs => !Canceled ? (!TestCancelled ? (IsResultHidden ? string.Empty : reportAs) : "CX") : string.Empty;
        public string CutOff => IsResultHidden ? string.Empty : cutOff;
        private string toxicologyVerificationValue;
        private string reportAs;
        private string cutOff;

        /// <summary>
        /// Decides whether the row heads its own panel, which drives both the parent name and the
        /// panel comment.
        /// </summary>
        private bool IsParentTest(M2MOrderTest ot)
        {
            return ot.Test.Type == TestType.Panel || ot.Test.Type == TestType.Profile;
        }
    }
}
