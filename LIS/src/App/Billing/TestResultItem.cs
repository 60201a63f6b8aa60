/*
 * Holds one editable test result. Its live values (symbol, result, flag, cutoff, report-as,
 * special result and delta check id) are stored on a TestRunDTO in ValidRun, which is created on
 * the first write. The Source* properties hold a baseline copy. Each Has*Change property compares
 * a live value with its baseline, and these feed HasChanges; RevertChanges copies the baseline
 * back. OnAfterSave hands the current values to RefreshClinicalRange and copies the range-derived
 * fields back, while result formatting depends on the Test's ResultScale.
 */
#pragma warning disable 1591
namespace App.Billing
{
    using System;
    using System.Text;
    using System.Linq;
    using System.Linq.Expressions;

    internal class TestResultItem : EditableResult
    {
        /// <summary>
        /// DeltaCheckText returns this text only when DeltaCheck finds a matching check on the
        /// Test, and an empty string otherwise.
        /// </summary>
        internal const string DeltaTag = "DELTA";

        public TestResultItem()
        {
        }

        // AlphaResultCode
        public string AlphaResultCode {
            get;
            set;
        }

        // ClinicalRangeComment
        public string ClinicalRangeComment {
            get;
            set;
        }

        // MarkedForReRun
        public bool MarkedForReRun {
            get;
            set;
        }

        // MeasuringUnit
        public string MeasuringUnit {
            get;
            set;
        }

        // ReferenceRange
        public string ReferenceRange {
            get;
            set;
        }

        // SourceComment
        public string SourceComment {
            get;
            set;
        }

        // SourceCutOff
        public string SourceCutOff {
            get;
            set;
        }

        // SourceDeltaCheckId
        public Nullable<int> SourceDeltaCheckId {
            get;
            set;
        }

        // SourceFlag
        public string SourceFlag {
            get;
            set;
        }

        // SourceMarkedForReRun
        public bool SourceMarkedForReRun {
            get;
            set;
        }

        // SourceResult
        public string SourceResult {
            get;
            set;
        }

        // SourceSymbol
        public string SourceSymbol {
            get;
            set;
        }

        // ValidRun
        public MIVITIX.Core.DataTransferObjects.Results.TestRunDTO ValidRun {
            get;
            set;
        }

        // SourceSpecialResult
        public string SourceSpecialResult {
            get;
            set;
        }

        // SourceReportAs
        public string SourceReportAs {
            get;
            set;
        }

        // SourceClinicalRangeComment
        public string SourceClinicalRangeComment {
            get;
            set;
        }

        // SourceAlphaResultCode
        public string SourceAlphaResultCode {
            get;
            set;
        }

        // SourceMeasuringUnit
        public string SourceMeasuringUnit {
            get;
            set;
        }

        // SourceReferenceRange
        public string SourceReferenceRange {
            get;
            set;
        }

        public void AddOrUpdateReportComment(string reportComment)
        {
            // Comments is replaced by the service's merge of the current Comments, the pending
            // ReportComments (null when UpdatedResultAdditionalInfo is null) and the new comment.
            Comments = MIVITIX.Core.BusinessLogic.Services.Results.ResultServices.AddOrUpdateReportComment(Comments, UpdatedResultAdditionalInfo?.ReportComments, reportComment);
        }

        public bool MatchesSourceResult(string result)
        {
            // The comparison is exact and ordinal, so "5.0" does not match "5" here, unlike
            // HasResultChange. Two nulls match, but null and "" do not.
            return string.CompareOrdinal(result, SourceResult) == 0;
        }

        public override void OnAfterSave()
        {
            // Without a Test there are no clinical ranges or patient context to evaluate, so the
            // saved values are left untouched.
            if (Test == null) return;

            // The DTO carries the live values plus patient gender and age, and it passes the Test
            // itself as the source of clinical ranges.
            var resultClinicalRangeDTO = new MIVITIX.Core.DataTransferObjects.Results.ResultClinicalRangeDTO
            {
                ResultType = ResultType,
                ReferenceRange = ReferenceRange,
                MeasuringUnit = MeasuringUnit,
                Symbol = Symbol,
                Result = Result,
                Flag = Flag,
                ReportAs = ReportAs,
                CutOff = CutOff,
                Gender = PatientGender,
                Age = PatientAge,
                ResultScale = ResultScale,
                ClinicalRangeComment = ClinicalRangeComment,
                ClinicalRanges = Test
            };

            // The service works on the DTO in place, and the lines below read its fields back.
            // Symbol and Result are sent but not copied back.
            MIVITIX.Core.BusinessLogic.Services.Results.Standard.ResultStandardServices.RefreshClinicalRange(resultClinicalRangeDTO);

            // These writes can make the values differ from their Source* baselines, so
            // HasClinicalRangeChange may turn true after a save. SpecialResult and ReportAs go
            // through setters that raise no PropertyChanged.
            ReferenceRange = resultClinicalRangeDTO.ReferenceRange;
            MeasuringUnit = resultClinicalRangeDTO.MeasuringUnit;
            SpecialResult = resultClinicalRangeDTO.SpecialResult;
            Flag = resultClinicalRangeDTO.Flag;
            ReportAs = resultClinicalRangeDTO.ReportAs;
            CutOff = resultClinicalRangeDTO.CutOff;
            ClinicalRangeComment = resultClinicalRangeDTO.ClinicalRangeComment;
            AlphaResultCode = resultClinicalRangeDTO.AlphaResultCode; 
        }

        public override string ToString()
        {
            // For example, code "GLU", name "Glucose", result "5.2" and flag "H" give "GLU Glucose
            // Result: 5.2 H". An empty flag leaves a trailing space.
            var sb = new StringBuilder();
            sb.Append(TestCode);
            sb.Append(" ");
            sb.Append(TestName);
            sb.Append(" Result: ");
            sb.Append(Result);
            sb.Append(" ");
            sb.Append(Flag);

            return sb.ToString();
        }

        private void CreateValidRun()
        {
            // Every setter calls this only when ValidRun is null, because it replaces the whole
            // run and any values already stored on it would be lost.
            ValidRun = new MIVITIX.Core.DataTransferObjects.Results.TestRunDTO
            {
                Active = true,
                IsTheOne = true
            };
        }

        private string ConvertResultToStringFormatted(string result)
        {
            var number = default(decimal);

            // Only the listed result types are formatted, Alpha among them. The other types return
            // the text unchanged.
            switch (ResultType)
            {
                case MIVITIX.Core.Shared.Enums.ResultType.Numeric:
                case MIVITIX.Core.Shared.Enums.ResultType.NumericAndText:
                case MIVITIX.Core.Shared.Enums.ResultType.NumericAndTextAndAlpha:
                case MIVITIX.Core.Shared.Enums.ResultType.Alpha:
                case MIVITIX.Core.Shared.Enums.ResultType.Calculated:
                case MIVITIX.Core.Shared.Enums.ResultType.NumericAndTextAndAlphaAndTurboTest:
                    // TryParse follows the current culture, and a value that does not parse is
                    // returned as it came. With scale 2, "5.126" becomes "5.13" and "POS" stays
                    // "POS".
                    if (decimal.TryParse(result, out number))
                    {
                        result = number.ToString(GetScaleFormatString());
                    }

                    break;
                default:
                    //for now nothing is to be done by the other result types.
                    break;
            }

            return result;
        }

        private string GetScaleFormatString()
        {
            // ResultScale 3 gives "F3". Any negative scale falls back to "F9", as does a missing
            // Test, through ResultScale's default of 9.
            return "F" + (ResultScale < 0 ? 9 : ResultScale);
        }

        internal override void RevertChanges()
        {
            // Each live value is restored from its baseline before the base class reverts its own
            // state. Because these setters create the run on demand, ValidRun is never null after
            // a revert.
            Symbol = SourceSymbol;
            Result = SourceResult;
            SpecialResult = SourceSpecialResult;
            Flag = SourceFlag;
            Comments = SourceComment;
            CutOff = SourceCutOff;
            ReportAs = SourceReportAs;
            ClinicalRangeComment = SourceClinicalRangeComment;
            DeltaCheckId = SourceDeltaCheckId;
            AlphaResultCode = SourceAlphaResultCode;
            MeasuringUnit = SourceMeasuringUnit;
            ReferenceRange = SourceReferenceRange;
            DocumentIds = SourceDocumentIds;
            base.RevertChanges();
        }

        #region Explicitly Declared Members

        /// <summary>
        /// The getters in this region turn a missing run or a null field into an empty string, so
        /// they never return null. The empty-or-null checks in the Has*Change properties matter
        /// mostly for the Source* side.
        /// </summary>
        public string Symbol
        {
            get => ValidRun?.Symbol ?? string.Empty;
            set
            {
                if (ValidRun == null)
                {
                    CreateValidRun();
                }

                ValidRun.Symbol = value;
                RaisePropertyChanged(nameof(Symbol));
            }
        }

        public string Result
        {
            get => ValidRun?.Result ?? string.Empty;
            set
            {
                if (ValidRun == null)
                {
                    CreateValidRun();
                }

                ValidRun.Result = value;
                RaisePropertyChanged(nameof(Result));
            }
        }

        /// <summary>
        /// The getter returns the scaled display text, while the setter stores the value as given
        /// into the same field as Result. It raises a change only for ResultFormatted and not for
        /// Result.
        /// </summary>
        public string ResultFormatted
        {
            get => ConvertResultToStringFormatted(ValidRun?.Result ?? string.Empty);
            set
            {
                if (ValidRun == null)
                {
                    CreateValidRun();
                }

                ValidRun.Result = value;
                RaisePropertyChanged(nameof(ResultFormatted));
            }
        }

        /// <summary>
        /// Unlike most setters here, this one raises no PropertyChanged, so bound views are not
        /// told about a new special result.
        /// </summary>
        public string SpecialResult
        {
            get => ValidRun?.SpecialResult ?? string.Empty;
            protected set
            {
                if (ValidRun == null)
                {
                    CreateValidRun();
                }

                ValidRun.SpecialResult = value;
            }
        }

        public string Flag
        {
            get => ValidRun?.Flag ?? string.Empty;
            protected set
            {
                if (ValidRun == null)
                {
                    CreateValidRun();
                }

                ValidRun.Flag = value;
                RaisePropertyChanged(nameof(Flag));
            }
        }

        public string CutOff
        {
            get => ValidRun?.Cutoff ?? string.Empty;
            protected set
            {
                if (ValidRun == null)
                {
                    CreateValidRun();
                }

                ValidRun.Cutoff = value;
                RaisePropertyChanged(nameof(CutOff));
            }
        }

        public string ReportAs
        {
            get => ValidRun?.ReportAs ?? string.Empty;
            protected set
            {
                if (ValidRun == null)
                {
                    CreateValidRun();
                }

                ValidRun.ReportAs = value;
            }
        }

        /// <summary>
        /// Unlike the string properties, the getter returns null when there is no run, which
        /// HasDeltaChange depends on.
        /// </summary>
        public Nullable<int> DeltaCheckId
        {
            get => ValidRun?.DeltaCheckId;
            set
            {
                if (ValidRun == null)
                {
                    CreateValidRun();
                }

                ValidRun.DeltaCheckId = value;
                RaisePropertyChanged(nameof(DeltaCheckId));
                // DeltaCheckText is derived from the id, so its change notification is raised too.
                // The property name comes from the lambda, so renaming the property keeps it in
                // step.
                RaisePropertyChanged(ExpressionHelper.GetExpressionPath<TestResultItem, string>(x => x.DeltaCheckText));
            }
        }

        public MIVITIX.Core.DataTransferObjects.Results.DeltaCheck.DeltaCheckDTO DeltaCheck
        {
            get
            {
                var test = Test;

                if (test == null)
                {
                    return null;
                }

                // SingleOrDefault returns null when no check matches, and it throws
                // InvalidOperationException if more than one check on the Test shares the id.
                return test.DeltaChecks
                           .SingleOrDefault(x => x.Id == ValidRun?.DeltaCheckId);
            }
        }

        /// <summary>
        /// Without a Test the scale is 9, which feeds GetScaleFormatString and gives nine decimal
        /// places.
        /// </summary>
        public int ResultScale => Test?.ResultScale ?? 9;

        public string DeltaCheckText => DeltaCheck == null ? string.Empty : DeltaTag;

        /// <summary>
        /// Whether a value is critical is decided by the service from the result type and the
        /// current Flag alone.
        /// </summary>
        public bool HasCriticalData =>
            MIVITIX.Core.BusinessLogic.Services.Results.Standard.ResultStandardServices.HasCriticalData(ResultType, Flag);

        public bool HasCommentInUpdatedResultAdditionalInfo => !string.IsNullOrEmpty(UpdatedResultAdditionalInfo?.ReportComments);

        /// <summary>
        /// The three Uncommented properties each require Comments to be null or empty. They differ
        /// only in the condition that makes a comment expected.
        /// </summary>
        public bool IsUncommentedCritical => HasCriticalData && string.IsNullOrEmpty(Comments);

        public bool IsUncommentedWithAdditionalInfo => HasCommentInUpdatedResultAdditionalInfo && string.IsNullOrEmpty(Comments);

        /// <summary>
        /// A comment is expected here only for an already released result whose result, symbol or
        /// flag now differs from its baseline.
        /// </summary>
        public bool IsUncommentedReleasedChanged => Released && HasResultSymbolFlagChange && string.IsNullOrEmpty(Comments);

        public bool HasDelta => DeltaCheck != null;

        public bool HasResult => !string.IsNullOrEmpty(Result);

        /// <summary>
        /// Each part of this check is short-circuited, so once the base class reports a change, the
        /// checks to its right are never evaluated.
        /// </summary>
        public override bool HasChanges => base.HasChanges || HasResultChange || HasSymbolChange || HasClinicalRangeChange || HasCommentsChange || HasDeltaChange;

        /// <summary>
        /// These eight checks cover the range-derived fields that OnAfterSave can rewrite.
        /// </summary>
        public bool HasClinicalRangeChange => 
            HasFlagChange
            || HasReportAsChange
            || HasCutOffChange
            || HasSpecialResultChange
            || HasClinicalRangeCommentChange
            || HasAlphaResultCodeChange
            || HasReferenceRangeChange
            || HasMeasuringUnitChange;

        public bool HasResultSymbolFlagChange => HasResultChange || HasSymbolChange || HasFlagChange;

        public bool HasFlagChange
        {
            get
            {
                // Null and empty count as the same, so a null SourceFlag against the getter's ""
                // is not a change. The comparison is ordinal, so "H" against "h" is a change.
                if (string.IsNullOrEmpty(SourceFlag) && string.IsNullOrEmpty(Flag))
                {
                    return false;
                }

                return string.CompareOrdinal(SourceFlag, Flag) != 0;
            }
        }

        public bool HasResultChange
        {
            get
            {
                if (string.IsNullOrEmpty(SourceResult) && string.IsNullOrEmpty(Result))
                {
                    return false;
                }

                // srcNumber receives the parsed Result and dstNumber the parsed SourceResult.
                // Because the test is plain inequality, their order does not affect the outcome.
                var srcNumber = default(decimal);
                var dstNumber = default(decimal);

                switch (ResultType)
                {
                    case MIVITIX.Core.Shared.Enums.ResultType.Numeric:
                    case MIVITIX.Core.Shared.Enums.ResultType.NumericAndText:
                    case MIVITIX.Core.Shared.Enums.ResultType.NumericAndTextAndAlpha:
                    case MIVITIX.Core.Shared.Enums.ResultType.Alpha:
                    case MIVITIX.Core.Shared.Enums.ResultType.Calculated:
                    case MIVITIX.Core.Shared.Enums.ResultType.NumericAndTextAndAlphaAndTurboTest:
                        // For these result types the two values are compared as decimals, so "5.0"
                        // and "5" are equal. If either value does not parse, the two values are
                        // compared as exact ordinal strings.
                        if (decimal.TryParse(Result, out srcNumber))
                        {
                            if (decimal.TryParse(SourceResult, out dstNumber))
                            {
                                return srcNumber != dstNumber;
                            }
                        }
                        // This is reached when either value fails to parse, so "5" against "abc"
                        // is a change. "5" against "5.0" is never compared here, because both
                        // parse.
                        return string.CompareOrdinal(Result, SourceResult) != 0;
                    default:
                        return string.CompareOrdinal(Result, SourceResult) != 0;
                }
            }
        }

        public bool HasSpecialResultChange
        {
            get
            {
                if (string.IsNullOrEmpty(SourceSpecialResult) && string.IsNullOrEmpty(SpecialResult))
                {
                    return false;
                }

                return string.CompareOrdinal(SpecialResult, SourceSpecialResult) != 0;
            }
        }

        public bool HasSymbolChange
        {
            get
            {
                if (string.IsNullOrEmpty(SourceSymbol) && string.IsNullOrEmpty(Symbol))
                {
                    return false;
                }

                return string.CompareOrdinal(Symbol, SourceSymbol) != 0;
            }
        }

        /// <summary>
        /// Comments is a base-class value that RevertChanges restores from SourceComment, so both
        /// sides here are compared as stored, including nulls.
        /// </summary>
        public bool HasCommentsChange
        {
            get
            {
                if (string.IsNullOrEmpty(Comments) && string.IsNullOrEmpty(SourceComment))
                {
                    return false;
                }

                return string.CompareOrdinal(Comments, SourceComment) != 0;
            }
        }

        public bool HasClinicalRangeCommentChange
        {
            get
            {
                if (string.IsNullOrEmpty(ClinicalRangeComment) && string.IsNullOrEmpty(SourceClinicalRangeComment))
                {
                    return false;
                }

                return string.CompareOrdinal(ClinicalRangeComment, SourceClinicalRangeComment) != 0;
            }
        }

        public bool HasReportAsChange
        {
            get
            {
                if (string.IsNullOrEmpty(SourceReportAs) && string.IsNullOrEmpty(ReportAs))
                {
                    return false;
                }

                return string.CompareOrdinal(SourceReportAs, ReportAs) != 0;
            }
        }

        public bool HasCutOffChange
        {
            get
            {
                if (string.IsNullOrEmpty(SourceCutOff) && string.IsNullOrEmpty(CutOff))
                {
                    return false;
                }

                return string.CompareOrdinal(SourceCutOff, CutOff) != 0;
            }
        }

        public bool HasAlphaResultCodeChange
        {
            get
            {
                if (string.IsNullOrEmpty(SourceAlphaResultCode) && string.IsNullOrEmpty(AlphaResultCode))
                {
                    return false;
                }

                return string.CompareOrdinal(SourceAlphaResultCode, AlphaResultCode) != 0;
            }
        }

        public bool HasMeasuringUnitChange
        {
            get
            {
                if (string.IsNullOrEmpty(SourceMeasuringUnit) && string.IsNullOrEmpty(MeasuringUnit))
                {
                    return false;
                }

                return string.CompareOrdinal(SourceMeasuringUnit, MeasuringUnit) != 0;
            }
        }

        public bool HasReferenceRangeChange
        {
            get
            {
                if (string.IsNullOrEmpty(SourceReferenceRange) && string.IsNullOrEmpty(ReferenceRange))
                {
                    return false;
                }

                return string.CompareOrdinal(SourceReferenceRange, ReferenceRange) != 0;
            }
        }

        /// <summary>
        /// Nullable equality treats two nulls as equal and null against any id as different. A
        /// missing ValidRun therefore matches only a null SourceDeltaCheckId.
        /// </summary>
        public bool HasDeltaChange => !(SourceDeltaCheckId == DeltaCheckId);

        #endregion
    }
}
#pragma warning restore 1591
