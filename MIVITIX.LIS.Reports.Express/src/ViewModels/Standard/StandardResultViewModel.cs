/*
 * Builds the display values for one ordered test in a standard lab report. The regular constructor
 * reads them from the test's valid run and settings, and the preview constructor takes them from a
 * preview config instead. Both store the values in readonly fields and then call SetTest, which
 * fills the grouping, sorting and panel fields and decides IsAbnormal. The overridden Result,
 * Flag, MeasuringUnit and ReferenceRange properties read those fields and blank or mask them when
 * the result is hidden or the test is cancelled.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System.Globalization;
using Aoe;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Standard
{
    public class StandardResultViewModel : BaseResultViewModel
    {
        /// <summary>
        /// Flag codes that mark a result abnormal; SetTest matches them as substrings of the run's
        /// flag, so a flag string holding several codes still counts.
        /// </summary>
        private readonly string[] _abnormalFlags = new string[] { FlagConsts.AFLAG, FlagConsts.PFLAG, FlagConsts.CFLAG, FlagConsts.RFLAG };
        private readonly string _orderTestResult;
        private readonly string _resultAsAt;
        private readonly string _resultAs;
        private readonly string _flag;
        private readonly string _measuringUnit;
        private readonly string _referenceRange;

        /// <summary>
        /// Field order matters: ResultToDisplay returns _orderTestResult for Exa tests and
        /// _resultAsAt for NumericRuled ones, so both must be set before it runs. ValidRun may be
        /// null, which leaves these fields null, but ot.Test is dereferenced unconditionally.
        /// </summary>
        public StandardResultViewModel(M2MOrderTest ot, bool preview=false) : base(ot, preview)
        {
            _orderTestResult = ot.ValidRun?.Result;
            _resultAsAt = ReportHelper.FormatDecimal(ot.ValidRun?.ReportAs, ot.Test.ResultScale);
            _resultAs = ResultToDisplay(ot);
            _flag = ot.GetFlag();
            // The literal text "NULL" is treated the same as a missing unit and becomes empty.
            _measuringUnit = ot.MeasuringUnit != null && ot.MeasuringUnit != "NULL" ? ot.MeasuringUnit : string.Empty;
            // The same "NULL" rule applies to the range, which is also trimmed.
            _referenceRange = ot.ReferenceRange != null && ot.ReferenceRange != "NULL" ? ot.ReferenceRange.Trim() : string.Empty;

            SetTest(ot);
        }

        /// <summary>
        /// Preview path: the shown result is ResultAs only when the config type is NumericRuled,
        /// otherwise the raw Result; _resultAsAt is left null here.
        /// </summary>
        public StandardResultViewModel(M2MOrderTest ot,StandardPreviewResultConfig config) : base(ot, true)
        {
            _orderTestResult = config.Result;
            _resultAs = config.ResultType != null && config.ResultType ==  MIVITIX.Core.Shared.Enums.ResultType.NumericRuled ? config.ResultAs: config.Result;
            _flag = config.Flag;
            _measuringUnit = config.MeasuringUnit;
            _referenceRange = config.ReferenceRange;

            SetTest(ot);
        }


        public bool IsPanel { get; set; }
        public string GroupTestName { get; set; }
        public int GroupTestOrder { get; set; }
        public string ParentTestName { get; set; }
        public string CommentParentTest { get; set; }
        public bool IsAbnormal { get; set; }
       
        /// <summary>
        /// Checks run in order: Canceled gives empty text, then TestCancelled gives fixed
        /// not-computed text, then a hidden result gives an asterisk, and only then the stored
        /// value.
        /// </summary>
        public override string Result  { get { return !Canceled ? (!TestCancelled ? (IsResultHidden ? "*" : _resultAs) : "-No computado-") : string.Empty; } }

        /// <summary>
        /// Unlike Result, the flag, unit and range become empty rather than an asterisk when the
        /// result is hidden.
        /// </summary>
        public override string Flag { get { return IsResultHidden ? string.Empty : _flag; } }

        public override string MeasuringUnit { get { return IsResultHidden ? string.Empty : _measuringUnit; } }

        public override string ReferenceRange { get { return IsResultHidden ? string.Empty : _referenceRange; } }

        public int PanelSort { get; set; }

        /// <summary>
        /// Exa returns the raw run result, NumericRuled returns ReportAs formatted to the test
        /// scale, and every other type goes through ResultFormatted.
        /// </summary>
        private string ResultToDisplay(M2MOrderTest orderTest)
        {
            switch (orderTest.Test.ResultType)
            {
                case MIVITIX.Core.Shared.Enums.ResultType.Exa:
                    return _orderTestResult;
                case MIVITIX.Core.Shared.Enums.ResultType.NumericRuled:
                    return _resultAsAt;
                default:
                    return ResultFormatted(orderTest);
            }
        }
        /// <summary>
        /// Panels and micro-panels show no result of their own; an empty result shows the NotDone
        /// status text, and otherwise the rounded value with any symbol.
        /// </summary>
        public string ResultFormatted(M2MOrderTest m2mot)
        {
            if (m2mot.Test == null || m2mot.Test.Type == TestType.Panel || m2mot.Test.Type == TestType.MicroPanel)
                return string.Empty;

            return !string.IsNullOrEmpty(m2mot.GetResult()) ? ResultRoundedSymbol(m2mot) : EnumUtils.ValueToString(OrderStatus.NotDone, true);
        }
        /// <summary>
        /// A symbol is followed by a space, e.g. symbol "&lt;" and rounded value "5.00" give "&lt;
        /// 5.00".
        /// </summary>
        public string ResultRoundedSymbol(M2MOrderTest m2mot)
        {
            if (string.IsNullOrEmpty(GetSymbol(m2mot))) return GetResultRounded(m2mot);
            return GetSymbol(m2mot) + " " + GetResultRounded(m2mot);
        }
        /// <summary>
        /// A negative ResultScale falls back to 9 decimals. A decimal result is rounded with
        /// decimal.Round, which rounds halves to even, and printed with exactly scale digits in
        /// invariant culture, e.g. 2.345 at scale 2 gives "2.34"; a non-decimal result is returned
        /// as its raw text.
        /// </summary>
        public string GetResultRounded(M2MOrderTest m2mot)
        {
            var scale = m2mot.Test.ResultScale >= 0 ? m2mot.Test.ResultScale : 9;

            var b = m2mot.GetDecimalResult();
            return b == null ? m2mot.GetResult() : decimal.Round((decimal)b, scale).ToString("F" + scale.ToString(CultureInfo.InvariantCulture),CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns empty text when there is no valid run; otherwise the run's symbol, which is not
        /// checked for null.
        /// </summary>
        public string GetSymbol(M2MOrderTest m2mot)
        {
            return m2mot.ValidRun == null ? string.Empty : m2mot.ValidRun.Symbol;
        }

        /// <summary>
        /// For a panel, the panel itself supplies the parent name and comments; for a member test
        /// they come from its parent test, and the comments are empty when there is no parent.
        /// </summary>
        private void SetTest(M2MOrderTest ot)
        {
            IsPanel = ot.Test.Type == TestType.Panel || ot.Test.Type == TestType.MicroPanel;
            GroupTestName = ot.Test.TestGroupName();
            // A test without a group is given ordinal 99.
            GroupTestOrder = ot.Test.TestGroup?.OrdinalNumber ?? 99;
            ParentTestName = IsPanel ? ot.Test.ShortName : ot.ParentTestName();
            CommentParentTest = IsPanel ? ot.Test.ResultReportComments : (ot.ParentTest != null ? ot.ParentTest.ResultReportComments: string.Empty);
            TestSort = ot.Test.Sort;
            // Member tests take their parent panel's sort so they stay together; a test without a
            // parent uses its own sort.
            PanelSort = ot.ParentTest?.Sort ?? ot.Test.Sort;
            // A cancelled test, or one whose run has no flag, is never abnormal.
            IsAbnormal = !ot.Cancelled && ot.ValidRun?.Flag != null && _abnormalFlags.Any(f => ot.ValidRun.Flag.Contains(f));
        }
    }
}
