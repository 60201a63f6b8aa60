/*
 * Holds one editable toxicology test result and tracks how it differs from the values it was
 * loaded with. Symbol, result, special result, flag, cut-off, report-as text, verification value
 * and delta check id live on a TestRunDTO in ValidRun, which is created on first write. Reference
 * range, unit, clinical range comment and alpha code sit in plain fields. Each Source* property
 * keeps the loaded value; the Has*Change properties compare against it and feed HasChanges and the
 * IsUncommented* checks, while RevertChanges copies the loaded values back. After a save,
 * OnAfterSave sends the current values to the toxicology service and copies the recomputed
 * clinical range fields back.
 */
namespace App.Billing {
    using System;
    using System.Collections.Generic;
    
    
    internal class ToxicologyResult2 : EditableResult {
        
        internal const string DeltaTypeCode = "DELTA";
        
        /// <summary>
        /// These backing fields are plain storage. Fields whose names start with source hold the
        /// values as loaded; the Has*Change properties compare against them and RevertChanges
        /// copies them back.
        /// </summary>
        private bool allowCriticalAdditionalInfo;

        private string alphaResultCode;
        
        private string clinicalRangeComment;
        
        private bool markedForReRun;
        
        private string measuringUnit;
        
        private System.Collections.Generic.List<int> orderMedications;
        
        private string referenceRange;
        
        private string rxAbnormalLabel;
        
        private string rxNormalLabel;
        
        private string sourceComment;
        
        private string sourceCutOff;
        
        private System.Nullable<int> sourceDeltaCheckId;
        
        private string sourceFlag;
        
        private bool sourceMarkedForReRun;
        
        private string sourceReportAs;
        
        private string sourceResult;
        
        private string sourceSpecialResult;
        
        private string sourceSymbol;
        
        private string sourceToxicologyVerificationValue;
        
        /// <summary>
        /// Null until a setter of a run-backed property calls CreateValidRun. Every run-backed
        /// getter reads a null run as empty text, or as null for DeltaCheckId.
        /// </summary>
        private MIVITIX.Core.DataTransferObjects.Results.TestRunDTO validRun;

        private string sourceClinicalRangeComment;

        private string sourceAlphaResultCode;
        
        private string sourceMeasuringUnit;
        
        private string sourceReferenceRange;
        
        public ToxicologyResult2() {
            // Starts with an empty list rather than null. The public setter can still replace it,
            // including with null.
            OrderMedications = new System.Collections.Generic.List<int>();
        }

        public bool AllowCriticalAdditionalInfo {
            get {
                return this.allowCriticalAdditionalInfo;
            }
            set {
                this.allowCriticalAdditionalInfo = value;
            }
        }
        
        public string AlphaResultCode {
            get {
                return this.alphaResultCode;
            }
            set {
                this.alphaResultCode = value;
            }
        }
        
        public string ClinicalRangeComment {
            get {
                return this.clinicalRangeComment;
            }
            set {
                this.clinicalRangeComment = value;
            }
        }
        
        public bool MarkedForReRun {
            get {
                return this.markedForReRun;
            }
            set {
                this.markedForReRun = value;
            }
        }
        
        public string MeasuringUnit {
            get {
                return this.measuringUnit;
            }
            set {
                this.measuringUnit = value;
            }
        }
        
        public System.Collections.Generic.List<int> OrderMedications {
            get {
                return this.orderMedications;
            }
            set {
                this.orderMedications = value;
            }
        }
        
        public string ReferenceRange {
            get {
                return this.referenceRange;
            }
            set {
                this.referenceRange = value;
            }
        }
        
        public string RxAbnormalLabel {
            get {
                return this.rxAbnormalLabel;
            }
            set {
                this.rxAbnormalLabel = value;
            }
        }
        
        public string RxNormalLabel {
            get {
                return this.rxNormalLabel;
            }
            set {
                this.rxNormalLabel = value;
            }
        }
        
        public string SourceComment {
            get {
                return this.sourceComment;
            }
            set {
                this.sourceComment = value;
            }
        }
        
        public string SourceCutOff {
            get {
                return this.sourceCutOff;
            }
            set {
                this.sourceCutOff = value;
            }
        }
        
        /// <summary>
        /// HasDeltaChange compares this against DeltaCheckId with nullable equality, so null
        /// against null is no change.
        /// </summary>
        public System.Nullable<int> SourceDeltaCheckId {
            get {
                return this.sourceDeltaCheckId;
            }
            set {
                this.sourceDeltaCheckId = value;
            }
        }
        
        public string SourceFlag {
            get {
                return this.sourceFlag;
            }
            set {
                this.sourceFlag = value;
            }
        }
        
        public bool SourceMarkedForReRun {
            get {
                return this.sourceMarkedForReRun;
            }
            set {
                this.sourceMarkedForReRun = value;
            }
        }
        
        public string SourceReportAs {
            get {
                return this.sourceReportAs;
            }
            set {
                this.sourceReportAs = value;
            }
        }
        
        public string SourceResult {
            get {
                return this.sourceResult;
            }
            set {
                this.sourceResult = value;
            }
        }
        
        public string SourceSpecialResult {
            get {
                return this.sourceSpecialResult;
            }
            set {
                this.sourceSpecialResult = value;
            }
        }
        
        public string SourceSymbol {
            get {
                return this.sourceSymbol;
            }
            set {
                this.sourceSymbol = value;
            }
        }
        
        /// <summary>
        /// Raw text of the loaded verification value. SourceRxVerification parses it, and an empty
        /// or null value reads as NotVerified.
        /// </summary>
        public string SourceToxicologyVerificationValue {
            get {
                return this.sourceToxicologyVerificationValue;
            }
            set {
                this.sourceToxicologyVerificationValue = value;
            }
        }
        
        public MIVITIX.Core.DataTransferObjects.Results.TestRunDTO ValidRun {
            get {
                return this.validRun;
            }
            // Replacing the run makes every run-backed property read from the new object at once,
            // and no change notification is raised here.
            set {
                this.validRun = value;
            }
        }
        
        /// <summary>
        /// The service merges the comment into the existing Comments together with the updated
        /// report comments. A null UpdatedResultAdditionalInfo passes no report comments.
        /// </summary>
        public void AddReportComment(string comment) {
            Comments = MIVITIX.Core.BusinessLogic.Services.Results.ResultServices.AddOrUpdateReportComment(Comments, UpdatedResultAdditionalInfo?.ReportComments, comment);
        }
        
        public bool MatchesSourceResult(string result) {
            // Ordinal comparison, so case and culture matter: "a" does not match "A". A null
            // argument matches only when SourceResult is also null.
            return (string.CompareOrdinal(result, SourceResult) == 0);
        }
        
        public override void OnAfterSave() {
            // Without a Test there are no clinical ranges to evaluate, so the refresh is skipped
            // entirely.
            if ((this.Test == null)) {
                return;
            }

            // The DTO is filled from the current values, including patient gender and age and the
            // Test itself as the source of clinical ranges, so the service sees the state that was
            // just saved.
            MIVITIX.Core.DataTransferObjects.Results.ResultClinicalRangeDTO clinicalRange = new MIVITIX.Core.DataTransferObjects.Results.ResultClinicalRangeDTO() {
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
                    ClinicalRanges = Test,
                    OrderMedications = OrderMedications,
                    Medications = Medications
                };
            
            // Values are read back from the same DTO instance after the call, so whatever the
            // service leaves in each copied property replaces the current value, even null. Result
            // and Symbol are not copied back.
            MIVITIX.Core.BusinessLogic.Services.Results.Toxicology.ResultToxicologyServices.RefreshClinicalRange(clinicalRange);
            ReferenceRange = clinicalRange.ReferenceRange;
            MeasuringUnit = clinicalRange.MeasuringUnit;
            // These assignments go through the run-backed setters, so they create ValidRun if it
            // is still missing and raise their change notifications.
            SpecialResult = clinicalRange.SpecialResult;
            Flag = clinicalRange.Flag;
            ReportAs = clinicalRange.ReportAs;
            CutOff = clinicalRange.CutOff;
            ClinicalRangeComment = clinicalRange.ClinicalRangeComment;
            AlphaResultCode = clinicalRange.AlphaResultCode;
            // RxVerification is written back as text, and NotVerified becomes an empty string on
            // the run.
            RxVerification = clinicalRange.RxVerification;
        }
        
        public override string ToString() {
            // Joins test code, test name, result, special result, report-as text and flag with
            // separator strings from the resource table. When no run exists, the run-backed values
            // contribute empty text.
            return (((((TestCode + ResourceStrings.GetString2(112334)) 
                        + (TestName + ResourceStrings.GetString2(145188))) 
                        + (Result + ResourceStrings.GetString2(112334))) 
                        + (SpecialResult + ResourceStrings.GetString2(112334))) 
                        + (ReportAs + ResourceStrings.GetString2(112334))) 
                        + Flag;
        }
        
        /// <summary>
        /// Creates the run that holds the per-run values and marks it active and as the chosen run.
        /// It is only called from setters when ValidRun is null, so an existing run is never
        /// replaced here.
        /// </summary>
        private void CreateValidRun() {
            ValidRun = new MIVITIX.Core.DataTransferObjects.Results.TestRunDTO();
            ValidRun.Active = true;
            ValidRun.IsTheOne = true;
        }
        
        private string FormatResult(string result) {
            // Only numeric results are reformatted. Text that parses as a decimal under the
            // current culture is rewritten with the scale-based format. Other result types and
            // unparseable text come back unchanged.
            if ((ResultType == MIVITIX.Core.Shared.Enums.ResultType.Numeric)) {
                decimal parsedResult;
                
                if (decimal.TryParse(result, out parsedResult)) {
                    result = parsedResult.ToString(this.GetResultFormat());
                }
            }
            return result;
        }
        
        private string GetResultFormat() {
            // Builds the format string by passing the scale into a resource pattern. A negative
            // ResultScale falls back to 9, the same value ResultScale returns when no Test is
            // attached.
            return string.Format(ResourceStrings.GetString2(145202), ((ResultScale >= 0) 
                            ? ResultScale 
                            : 9));
        }
        
        internal override void RevertChanges() {
            // Restores each tracked value from its loaded copy. These assignments go through the
            // setters, so a missing ValidRun is created and notifications fire even when a value
            // did not change.
            Symbol = SourceSymbol;
            
            Result = SourceResult;
            
            SpecialResult = SourceSpecialResult;
            
            Flag = SourceFlag;
            
            Comments = SourceComment;
            
            ReportAs = SourceReportAs;
            
            // Reverting goes through the parsed enum, so a loaded value that is empty or
            // NotVerified ends up stored as an empty string.
            RxVerification = SourceRxVerification;
            
            CutOff = SourceCutOff;
            
            DeltaCheckId = SourceDeltaCheckId;
            
            ClinicalRangeComment = SourceClinicalRangeComment;
            
            AlphaResultCode = SourceAlphaResultCode;
            
            MeasuringUnit = SourceMeasuringUnit;
            
            ReferenceRange = SourceReferenceRange;

            // Document ids are restored from the base class's loaded copy as well.
            this.DocumentIds = this.SourceDocumentIds;
            
            // The base class reverts its own state last, after all run-backed values have been
            // restored.
            base.RevertChanges();
        }

        public string SourceClinicalRangeComment {
            get {
                return this.sourceClinicalRangeComment;
            }
            set {
                this.sourceClinicalRangeComment = value;
            }
        }
        
        public string SourceAlphaResultCode {
            get {
                return this.sourceAlphaResultCode;
            }
            set {
                this.sourceAlphaResultCode = value;
            }
        }
        
        public string SourceMeasuringUnit {
            get {
                return this.sourceMeasuringUnit;
            }
            set {
                this.sourceMeasuringUnit = value;
            }
        }
        
        public string SourceReferenceRange {
            get {
                return this.sourceReferenceRange;
            }
            set {
                this.sourceReferenceRange = value;
            }
        }
        
        public string Symbol {
            get {
                // Both a missing run and a null value on the run read as empty text, so callers
                // never see null.
                return ((ValidRun != null)
                            ? ValidRun.Symbol
                            : null) ?? string.Empty;
            }
            set {
                // The first write creates the run. Assigning null still creates it, and the getter
                // then returns empty text.
                if ((ValidRun == null)) {
                    CreateValidRun();
                }
                ValidRun.Symbol = value;
                RaisePropertyChanged(ResourceStrings.GetString2(145280));
            }
        }
        
        public string Result {
            get {
                return ((this.validRun != null)
                            ? this.validRun.Result
                            : null) ?? string.Empty;
            }
            set {
                if ((this.validRun == null)) {
                    this.CreateValidRun();
                }

                this.validRun.Result = value;

                // Besides its own notification, the setter announces DecimalResult, because that
                // property is parsed from this text.
                RaisePropertyChanged(ResourceStrings.GetString2(6419));

                this.RaisePropertyChanged(ExpressionHelper.GetExpressionPath<ToxicologyResult2, decimal?>(toxicologyResult => toxicologyResult.DecimalResult));
            }
        }
        
        public string SpecialResult {
            get {
                return ((this.validRun != null)
                            ? this.validRun.SpecialResult
                            : null) ?? string.Empty;
            }
            // This protected setter is written by OnAfterSave and RevertChanges. Unlike most
            // run-backed setters, it raises no change notification.
            protected set {
                if ((this.validRun == null)) {
                    this.CreateValidRun();
                }
                this.validRun.SpecialResult = value;
            }
        }
        
        public string Flag {
            get {
                return ((this.validRun != null)
                            ? this.validRun.Flag
                            : null) ?? string.Empty;
            }
            protected set {
                if ((this.validRun == null)) {
                    this.CreateValidRun();
                }

                this.validRun.Flag = value;
                
                this.RaisePropertyChanged(ResourceStrings.GetString2(145293));
                
                // Flag is what RxVerificationOrFlag shows for non-numeric results, so that
                // property is announced as well.
                this.RaisePropertyChanged(ExpressionHelper.GetExpressionPath<ToxicologyResult2, string>(toxicologyResult => toxicologyResult.RxVerificationOrFlag));
            }
        }
        
        public string CutOff {
            get {
                return ((this.validRun != null)
                            ? this.validRun.Cutoff
                            : null) ?? string.Empty;
            }
            protected set {
                if ((this.validRun == null)) {
                    this.CreateValidRun();
                }
                this.validRun.Cutoff = value;
                RaisePropertyChanged(ResourceStrings.GetString2(145302));
                // CutOffOrReferenceRange shows this value for numeric results, so it is announced
                // too.
                this.RaisePropertyChanged(ExpressionHelper.GetExpressionPath<ToxicologyResult2, string>(toxicologyResult => toxicologyResult.CutOffOrReferenceRange));
            }
        }

        public string CutOffOrReferenceRange {
            get {
                // Non-numeric results show the reference range upper-cased with the invariant
                // culture, and null reads as empty. Numeric results show the run's cut-off.
                if ((this.ResultType != MIVITIX.Core.Shared.Enums.ResultType.Numeric)) {
                    return ((this.ReferenceRange != null)
                                ? this.ReferenceRange.ToUpperInvariant()
                                : null) ?? string.Empty;
                }
                return this.CutOff;
            }
        }
        
        public string ReportAs {
            get {
                return ((this.validRun != null)
                            ? this.validRun.ReportAs
                            : null) ?? string.Empty;
            }
            set {
                if ((this.validRun == null)) {
                    this.CreateValidRun();
                }
                this.validRun.ReportAs = value;
                this.RaisePropertyChanged(ResourceStrings.GetString2(145315));
            }
        }
        
        public string ToxicologyVerificationValue {
            get {
                return ((this.validRun != null)
                            ? this.validRun.ToxicologyVerificationValue
                            : null) ?? string.Empty;
            }
            set {
                if ((this.validRun == null)) {
                    this.CreateValidRun();
                }

                MIVITIX.Core.Shared.Enums.ToxicologyRxVerification parsedValue;
                
                // The text is kept only if a case-insensitive Enum.TryParse accepts it, and it is
                // stored as given rather than normalized. Anything else, including null, is stored
                // as an empty string. Enum.TryParse also accepts integer text, so a value such as
                // "2" is kept unchanged.
                this.validRun.ToxicologyVerificationValue = (System.Enum.TryParse<MIVITIX.Core.Shared.Enums.ToxicologyRxVerification>(value, true, out parsedValue) 
                            ? value 
                            : string.Empty);
                
                RaisePropertyChanged(ResourceStrings.GetString2(145332));
            }
        }

        public Nullable<int> DeltaCheckId {
            get {
                // Returns null when no run exists, without creating one.
                MIVITIX.Core.DataTransferObjects.Results.TestRunDTO result = this.ValidRun;
                if ((result == null)) {
                    return default(Nullable<int>);
                }
                return result.DeltaCheckId;
            }
            set {
                if ((this.ValidRun == null)) {
                    this.CreateValidRun();
                }

                this.ValidRun.DeltaCheckId = value;

                this.RaisePropertyChanged(ResourceStrings.GetString2(145387));

                // DeltaCheckText depends on which delta check this id matches, so it is announced
                // too.
                this.RaisePropertyChanged(ExpressionHelper.GetExpressionPath<ToxicologyResult2, string>(toxicologyResult => toxicologyResult.DeltaCheckText));
            }
        }
        
        public MIVITIX.Core.DataTransferObjects.Results.DeltaCheck.DeltaCheckDTO DeltaCheck {
            get {
                // Recomputed on every access by scanning Test.DeltaChecks for the entry whose Id
                // equals the run's DeltaCheckId. SingleOrDefault returns null when none match and
                // throws InvalidOperationException when more than one does.
                if ((this.Test == null)) {
                    return null;
                }

                return System.Linq.Enumerable.SingleOrDefault<MIVITIX.Core.DataTransferObjects.Results.DeltaCheck.DeltaCheckDTO>(this.Test.DeltaChecks, MatchesDeltaCheck);
            }
        }
        
        public MIVITIX.Core.Shared.Enums.ToxicologyRxVerification RxVerification {
            get {
                // An empty or null stored value reads as NotVerified. Any other text is converted
                // by EnumHelper.StringToValue.
                if ((string.IsNullOrEmpty(this.ValidRun?.ToxicologyVerificationValue) == false)) {
                    return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StringToValue<MIVITIX.Core.Shared.Enums.ToxicologyRxVerification>(this.ValidRun?.ToxicologyVerificationValue);
                }

                return MIVITIX.Core.Shared.Enums.ToxicologyRxVerification.NotVerified;
            }
            set {
                if ((this.ValidRun == null)) {
                    this.CreateValidRun();
                }

                // NotVerified is stored as an empty string so that it reads the same as an absent
                // value. Other values are written through EnumHelper.ValueToString. This setter
                // raises no change notification.
                this.ValidRun.ToxicologyVerificationValue = ((value == MIVITIX.Core.Shared.Enums.ToxicologyRxVerification.NotVerified) 
                            ? string.Empty 
                            : MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<MIVITIX.Core.Shared.Enums.ToxicologyRxVerification>(value, true));
            }
        }

        public MIVITIX.Core.Shared.Enums.ToxicologyRxVerification SourceRxVerification {
            get {
                // Uses the same parsing as RxVerification, but on the loaded text. This gives the
                // baseline that HasRxVerificationChange and RevertChanges use.
                if ((string.IsNullOrEmpty(this.SourceToxicologyVerificationValue) == false)) {
                    return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StringToValue<MIVITIX.Core.Shared.Enums.ToxicologyRxVerification>(this.SourceToxicologyVerificationValue);
                }

                return MIVITIX.Core.Shared.Enums.ToxicologyRxVerification.NotVerified;
            }
        }
        
        public string RxVerificationOrFlag {
            get {
                // For non-numeric results this is simply Flag. For numeric results, Positive gives
                // RxNormalLabel, Negative gives RxAbnormalLabel, and NotVerified or any other
                // value gives empty text.
                if ((this.ResultType != MIVITIX.Core.Shared.Enums.ResultType.Numeric)) {
                    return this.Flag;
                }
                if ((this.RxVerification == MIVITIX.Core.Shared.Enums.ToxicologyRxVerification.Positive)) {
                    return this.RxNormalLabel;
                }
                if ((this.RxVerification == MIVITIX.Core.Shared.Enums.ToxicologyRxVerification.Negative)) {
                    return this.RxAbnormalLabel;
                }

                return string.Empty;
            }
        }

        public int ResultScale {
            get {
                // Number of decimal places taken from the Test, or 9 when no Test is attached.
                if ((this.Test == null)) {
                    return 9;
                }

                return this.Test.ResultScale;
            }
        }

        public decimal? DecimalResult {
            get {
                decimal resultScore;
                
                // Parses Result after FormatResult has rewritten it to the scale, so the returned
                // decimal reflects that formatting. A missing run, empty text or unparseable text
                // gives null.
                if (decimal.TryParse(this.FormatResult(this.Result), out resultScore)) {
                    return resultScore;
                }

                return default(decimal?);
            }
            set {
                // Writes back through Result using the value's default ToString, or null when
                // cleared. Result's setter already announces DecimalResult, and this line raises
                // one more notification.
                Result = (value.HasValue ? value.Value.ToString() : null);
                RaisePropertyChanged(ResourceStrings.GetString2(145412));
            }
        }

        public string DeltaCheckText {
            get {
                // Empty when no delta check matches the run. Otherwise it is a fixed text from the
                // resource table, the same for every matching check.
                if ((this.DeltaCheck == null)) {
                    return string.Empty;
                }

                return ResourceStrings.GetString2(6238);
            }
        }
        
        public bool HasCriticalData {
            get {
                // Delegates to the toxicology service using only the result type and the current
                // flag.
                return MIVITIX.Core.BusinessLogic.Services.Results.Toxicology.ResultToxicologyServices.HasCriticalData(ResultType, Flag);
            }
        }

        public bool HasCommentInUpdatedResultAdditionalInfo {
            get {
                // True only when updated additional info exists and carries non-empty report
                // comments.
                return ((this.UpdatedResultAdditionalInfo != null) 
                            && (string.IsNullOrEmpty(this.UpdatedResultAdditionalInfo.ReportComments) == false));
            }
        }
        
        public bool IsUncommentedCritical {
            get {
                // A result the service marks as critical counts as uncommented only while Comments
                // is null or empty.
                if ((this.HasCriticalData == false)) {
                    return false;
                }
                return string.IsNullOrEmpty(this.Comments);
            }
        }
        
        public bool IsUncommentedWithAdditionalInfo {
            get {
                // Pending report comments in the additional info count as uncommented only while
                // Comments is null or empty.
                if ((this.HasCommentInUpdatedResultAdditionalInfo == false)) {
                    return false;
                }
                return string.IsNullOrEmpty(this.Comments);
            }
        }
        
        public bool IsUncommentedReleasedChanged {
            get {
                // True for a released result whose result, flag or Rx verification differs from
                // the loaded values while Comments is still empty.
                return (this.Released 
                            && (this.HasResultSymbolFlagChange 
                            && string.IsNullOrEmpty(this.Comments)));
            }
        }

        /// <summary>
        /// True when the result has a delta check but no comment yet.
        /// </summary>
        public bool IsUncommentedWithDeltaFlag {
            get {
                if ((this.HasDelta == false)) {
                    return false;
                }
                return string.IsNullOrEmpty(this.Comments);
            }
        }

        public bool HasDelta {
            get {
                // Recomputes DeltaCheck, so it scans the test's delta checks on each call and
                // throws wherever DeltaCheck does.
                return (this.DeltaCheck != null);
            }
        }
        
        public bool HasResult {
            get {
                // Special results count as present when SpecialResult has text, and every other
                // type checks Result.
                if ((this.ResultType == MIVITIX.Core.Shared.Enums.ResultType.Special)) {
                    return (string.IsNullOrEmpty(this.SpecialResult) == false);
                }
                return (string.IsNullOrEmpty(this.Result) == false);
            }
        }
        
        public override bool HasChanges {
            get {
                // Any one true part is enough. The terms are evaluated left to right and stop at
                // the first true one.
                return (base.HasChanges 
                            || (this.HasResultChange 
                            || (this.HasCommentsChange 
                            || (this.HasClinicalRangeChange || this.HasDeltaChange))));
            }
        }
        
        public bool HasClinicalRangeChange {
            get {
                // These are exactly the values OnAfterSave copies back from the clinical range
                // service, so a refresh that alters any of them counts as a change.
                return (this.HasFlagChange 
                            || (this.HasReportAsChange 
                            || (this.HasCutOffChange 
                            || (this.HasSpecialResultChange 
                            || (this.HasClinicalRangeCommentChange 
                            || (this.HasAlphaResultCodeChange 
                            || (this.HasReferenceRangeChange 
                            || (this.HasMeasuringUnitChange || this.HasRxVerificationChange))))))));
            }
        }
        
        public bool HasDeltaChange {
            get {
                // Nullable comparison: null against null is no change, and null against a value is
                // a change.
                return (this.SourceDeltaCheckId != this.DeltaCheckId);
            }
        }
        
        public bool HasRxVerificationChange {
            get {
                // Compares the parsed enums rather than the stored texts, so an empty value on
                // either side reads as NotVerified.
                return (this.RxVerification != this.SourceRxVerification);
            }
        }
        
        public bool HasResultSymbolFlagChange {
            get {
                return (this.HasResultChange 
                            || (this.HasFlagChange || this.HasRxVerificationChange));
            }
        }
        
        public bool HasFlagChange {
            get {
                // Null and empty count as the same. For example, a null SourceFlag against the
                // empty text Flag returns when no run exists is no change.
                if ((string.IsNullOrEmpty(this.SourceFlag) 
                            && string.IsNullOrEmpty(this.Flag))) {
                    return false;
                }
                // Otherwise the comparison is ordinal, so "a" against "A" counts as a change.
                return (string.CompareOrdinal(this.SourceFlag, this.Flag) != 0);
            }
        }
        
        public bool HasSpecialResultChange {
            get {
                // Same rule as HasFlagChange: null and empty match, and everything else is
                // compared ordinally.
                if ((string.IsNullOrEmpty(this.SourceSpecialResult) 
                            && string.IsNullOrEmpty(this.SpecialResult))) {
                    return false;
                }
                return (string.CompareOrdinal(this.SpecialResult, this.SourceSpecialResult) != 0);
            }
        }
        
        public bool HasReportAsChange {
            get {
                // Same null-equals-empty rule, with an ordinal comparison of the report-as texts.
                if ((string.IsNullOrEmpty(this.SourceReportAs) 
                            && string.IsNullOrEmpty(this.ReportAs))) {
                    return false;
                }
                return (string.CompareOrdinal(this.SourceReportAs, this.ReportAs) != 0);
            }
        }
        
        public bool HasCutOffChange {
            get {
                // Same null-equals-empty rule, with an ordinal comparison of the cut-offs.
                if ((string.IsNullOrEmpty(this.SourceCutOff) 
                            && string.IsNullOrEmpty(this.CutOff))) {
                    return false;
                }
                return (string.CompareOrdinal(this.SourceCutOff, this.CutOff) != 0);
            }
        }
        
        /// <summary>
        /// Numeric results are compared as decimals, so "1.50" and "1.5" count as unchanged. If
        /// either side fails to parse, the two texts are compared as exact ordinal strings. Two
        /// empty values on the matching side are never a change.
        /// </summary>
        public bool HasResultChange {
            get {
                if ((this.ResultType == MIVITIX.Core.Shared.Enums.ResultType.Numeric) 
                            && (string.IsNullOrEmpty(this.Result) && string.IsNullOrEmpty(this.SourceResult))) {
                    return false;
                }
                if ((this.ResultType == MIVITIX.Core.Shared.Enums.ResultType.Special) 
                            && (string.IsNullOrEmpty(this.SpecialResult) && string.IsNullOrEmpty(this.SourceSpecialResult))) {
                    return false;
                }
                if ((this.ResultType == MIVITIX.Core.Shared.Enums.ResultType.Numeric)) {
                    decimal realResult;
                    
                    // Both sides are parsed with the current culture. If either side fails to
                    // parse, the code falls through to the ordinal string comparison below, so
                    // "abc" against "abc" is no change but "abc" against "ABC" is.
                    if (decimal.TryParse(this.Result, out realResult)) {
                        decimal sourceResult;
                        
                        if (decimal.TryParse(this.SourceResult, out sourceResult)) {
                            return (realResult != sourceResult);
                        }
                    }

                    return (string.CompareOrdinal(this.Result, this.SourceResult) != 0);
                }
                
                // Every result type other than Numeric ends up comparing SpecialResult ordinally.
                return (string.CompareOrdinal(this.SpecialResult, this.SourceSpecialResult) != 0);
            }
        }
        
        public bool HasCommentsChange {
            get {
                // Null and empty comments match. Any other difference, including case or trailing
                // spaces, counts as a change.
                if ((string.IsNullOrEmpty(this.Comments) 
                            && string.IsNullOrEmpty(this.SourceComment))) {
                    return false;
                }
                return (string.CompareOrdinal(this.Comments, this.SourceComment) != 0);
            }
        }
        
        public bool HasClinicalRangeCommentChange {
            get {
                // Same null-equals-empty rule, with an ordinal comparison of the clinical range
                // comments.
                if ((string.IsNullOrEmpty(this.ClinicalRangeComment) 
                            && string.IsNullOrEmpty(this.SourceClinicalRangeComment))) {
                    return false;
                }
                return (string.CompareOrdinal(this.ClinicalRangeComment, this.SourceClinicalRangeComment) != 0);
            }
        }
        
        public bool HasAlphaResultCodeChange {
            get {
                // Same null-equals-empty rule, with an ordinal comparison of the alpha codes.
                if ((string.IsNullOrEmpty(this.SourceAlphaResultCode) 
                            && string.IsNullOrEmpty(this.AlphaResultCode))) {
                    return false;
                }
                return (string.CompareOrdinal(this.SourceAlphaResultCode, this.AlphaResultCode) != 0);
            }
        }

        public bool HasMeasuringUnitChange {
            get {
                // Same null-equals-empty rule, with an ordinal comparison of the measuring units.
                if ((string.IsNullOrEmpty(this.SourceMeasuringUnit) 
                            && string.IsNullOrEmpty(this.MeasuringUnit))) {
                    return false;
                }
                return (string.CompareOrdinal(this.SourceMeasuringUnit, this.MeasuringUnit) != 0);
            }
        }
        
        public bool HasReferenceRangeChange {
            get {
                // Same null-equals-empty rule, with an ordinal comparison of the reference ranges.
                if ((string.IsNullOrEmpty(this.SourceReferenceRange) 
                    && string.IsNullOrEmpty(this.ReferenceRange))) {
                    return false;
                }
                return (string.CompareOrdinal(this.SourceReferenceRange, this.ReferenceRange) != 0);
            }
        }
        
        /// <summary>
        /// Predicate for DeltaCheck. It compares each check's Id against the run's DeltaCheckId,
        /// and compares against null when no run exists.
        /// </summary>
        private bool MatchesDeltaCheck(MIVITIX.Core.DataTransferObjects.Results.DeltaCheck.DeltaCheckDTO deltaCheck) {
            int? deltaCheckId;
            if ((this.ValidRun == null)) {
                deltaCheckId = default(int?);
            }
            else {
                deltaCheckId = this.ValidRun.DeltaCheckId;
            }
            return (deltaCheck.Id == deltaCheckId);
        }
    }
}
