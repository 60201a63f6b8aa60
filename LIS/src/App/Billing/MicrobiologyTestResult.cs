using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

namespace App.Billing
{
    /// <summary>
    /// Data Entry form model for a Microbiology Result.
    /// </summary>
    internal class MicrobiologyTestResult : EditableResult
    {
        #region Members

        private string _referenceRange;
        private bool _allowCriticalAdditionalInfo;
        private string _alphaResultCode;
        private string _clinicalRangeComment;
        private bool _markedForReRun;
        private string _measuringUnit;
        private TestRunDTO _validRun;

        #endregion Members

        #region Methods

        public void AddReportComment(string comment)
        {
            // The service merges the new comment with the report comments from the updated
            // additional info; with no updated additional info, no report comments are passed.
            Comments = ResultServices.AddOrUpdateReportComment(Comments, UpdatedResultAdditionalInfo?.ReportComments,
                comment);
        }

        public bool MatchesSourceResult(string resultFromDevice)
        {
            // Ordinal comparison: a device value differing from the source only in case or
            // culture-sensitive form does not match.
            return string.CompareOrdinal(resultFromDevice, SourceResult) == 0;
        }

        public override void OnAfterSave()
        {
            //if we dont have clinical ranges we cant go forward
            if (Test == null)
                return;

            ResultClinicalRangeDTO result = new ResultClinicalRangeDTO
            {
                ResultType = ResultType,
                ReferenceRange = ReferenceRange,
                MeasuringUnit = MeasuringUnit,
                Result = Result,
                Flag = Flag,
                Gender = PatientGender,
                Age = PatientAge,
                ClinicalRangeComment = ClinicalRangeComment,
                ClinicalRanges = Test
            };

            // This refresh may rewrite the flag, special result and report-as values as well as
            // range and unit, so all of them are copied back below.
            MicrobiologyResultServices.RefreshClinicalRangeAlpha(result);

            //finally, refresh the dependent properties and save
            //the results back to the viewmodel
            ReferenceRange = result.ReferenceRange;
            MeasuringUnit = result.MeasuringUnit;
            SpecialResult = result.SpecialResult;
            Flag = result.Flag;
            ReportAs = result.ReportAs;
            ClinicalRangeComment = result.ClinicalRangeComment;
            AlphaResultCode = result.AlphaResultCode;
        }

        public override void OnBeforeSave()
        {
            //if we dont have clinical ranges we cant go forward
            if (Test == null)
                return;

            ResultClinicalRangeDTO result = new ResultClinicalRangeDTO
            {
                ResultType = ResultType,
                ReferenceRange = ReferenceRange,
                MeasuringUnit = MeasuringUnit,
                Result = Result,
                Flag = Flag,
                Gender = PatientGender,
                Age = PatientAge,
                ClinicalRangeComment = ClinicalRangeComment,
                ClinicalRanges = Test
            };

            // Before save only the unit, range and range comment are refreshed; the flag is left
            // to the after-save pass.
            MicrobiologyResultServices.RefreshUnitAndRange(result);

            //finally, refresh the dependent properties and save
            //the results back to the viewmodel
            ReferenceRange = result.ReferenceRange;
            MeasuringUnit = result.MeasuringUnit;
            ClinicalRangeComment = result.ClinicalRangeComment;
        }

        public override string ToString()
        {
            return TestCode + @" : " + TestName + @" : " + Result + @" : " + Flag;
        }

        /// <summary>
        /// Replaces ValidRun unconditionally, so callers check for null first to avoid discarding
        /// an existing run.
        /// </summary>
        private void EnsureValidRunIsNotNull()
        {
            ValidRun = new TestRunDTO()
            {
                Active = true,
                IsTheOne = true
            };
        }

        /// <summary>
        /// Restores result, flag, comment and re-run mark from the source values before the base
        /// class reverts its own state; SourceAlphaResultCode is not restored here.
        /// </summary>
        internal override void RevertChanges()
        {
            Result = SourceResult;
            Flag = SourceFlag;
            Comments = SourceComment;
            MarkedForReRun = SourceMarkedForReRun;
            base.RevertChanges();
        }

        #endregion Methods

        #region Events

        public bool SourceMarkedForReRun { get; set; }
        public string SourceResult { get; set; }
        public string SourceFlag { get; set; }
        public string SourceComment { get; set; }
        public string SourceAlphaResultCode { get; set; }

        #endregion Events

        #region Properties

        public bool AllowCriticalAdditionalInfo
        {
            get { return _allowCriticalAdditionalInfo; }
            set { _allowCriticalAdditionalInfo = value; }
        }

        public string AlphaResultCode
        {
            get { return _alphaResultCode; }
            set { _alphaResultCode = value; }
        }

        public string ClinicalRangeComment
        {
            get { return _clinicalRangeComment; }
            set { _clinicalRangeComment = value; }
        }

        public bool MarkedForReRun
        {
            get { return _markedForReRun; }
            set { _markedForReRun = value; }
        }

        public string MeasuringUnit
        {
            get { return _measuringUnit; }
            set { _measuringUnit = value; }
        }

        public TestRunDTO ValidRun
        {
            get { return _validRun; }
            set { _validRun = value; }
        }

        /// <summary>
        /// Result, ReportAs, SpecialResult and Flag live on ValidRun; reading with no run yields an
        /// empty string, and the first write creates an active run marked as the one.
        /// </summary>
        public string Result
        {
            get { return ValidRun?.Result ?? string.Empty; }
            set
            {
                if (ValidRun == null)
                    EnsureValidRunIsNotNull();

                ValidRun.Result = value;
                RaisePropertyChanged(nameof(Result));
            }
        }

        public string ReportAs
        {
            get { return ValidRun?.ReportAs ?? string.Empty; }
            set
            {
                if (ValidRun == null)
                    EnsureValidRunIsNotNull();

                ValidRun.ReportAs = value;
                RaisePropertyChanged(nameof(ReportAs));
            }
        }

        public string SpecialResult
        {
            get { return ValidRun?.SpecialResult ?? string.Empty; }
            // Private setter with no change notification; set only from the after-save refresh.
            private set
            {
                if (ValidRun == null)
                    EnsureValidRunIsNotNull();

                ValidRun.SpecialResult = value;
            }
        }

        /// <summary>
        /// Gets or sets the flag.
        /// </summary>
        /// <value>
        /// The flag.
        /// </value>
        public string Flag
        {
            get { return ValidRun?.Flag ?? string.Empty; }
            // Private setter: the flag is only changed here through the clinical-range refresh or
            // a revert.
            private set
            {
                if (ValidRun == null)
                    EnsureValidRunIsNotNull();

                ValidRun.Flag = value;
                RaisePropertyChanged(nameof(Flag));
            }
        }

        public override bool HasChanges
        {
            get
            {
                // True if the base reports changes; otherwise only a result, flag or comment
                // difference from the source values counts.
                if (!base.HasChanges)
                    if (!HasResultChange && !HasFlagChange && !HasCommentChange)
                        return false;

                return true;
            }
        }

        public bool HasCommentChange
        {
            get
            {
                //covers case where sourcecomment is null and comments is empty and vise versa
                if (string.IsNullOrEmpty(SourceComment) && string.IsNullOrEmpty(Comments))
                    return false;

                return string.CompareOrdinal(SourceComment, Comments) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has result flag change.
        /// </summary>
        /// <value><c>true</c> if this instance has result flag change; otherwise, <c>false</c>.</value>
        public bool HasResultFlagChange
        {
            get { return HasResultChange || HasFlagChange; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has flag change.
        /// </summary>
        /// <value><c>true</c> if this instance has flag change; otherwise, <c>false</c>.</value>
        public bool HasFlagChange
        {
            get
            {
                //covers case where sourceflag is null and flag is empty and vise versa
                if (string.IsNullOrEmpty(SourceFlag) && string.IsNullOrEmpty(Flag))
                    return false;

                return string.CompareOrdinal(SourceFlag, Flag) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has result change.
        /// </summary>
        /// <value><c>true</c> if this instance has result change; otherwise, <c>false</c>.</value>
        public bool HasResultChange
        {
            get
            {
                //covers case where sourceresult is null and result is empty and vise versa
                if (string.IsNullOrEmpty(SourceResult) && string.IsNullOrEmpty(Result))
                    return false;

                return string.CompareOrdinal(Result, SourceResult) != 0;
            }
        }

        public string ReferenceRange
        {
            get { return _referenceRange; }
            set
            {
                _referenceRange = value;
                RaisePropertyChanged(nameof(ReferenceRange));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has critical data.
        /// </summary>
        /// <value><see langword="true" /> if this instance has critical data; otherwise, <see langword="false" />.</value>
        public bool HasCriticalData
        {
            // Criticality depends on both the result type and the current flag, so it changes
            // whenever the flag is refreshed.
            get { return MicrobiologyResultServices.HasCriticalData(ResultType, Flag); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has comment in updated result additional information.
        /// </summary>
        /// <value><see langword="true" /> if this instance has comment in updated result additional information; otherwise, <see langword="false" />.</value>
        public bool HasCommentInUpdatedResultAdditionalInfo =>
            UpdatedResultAdditionalInfo != null
                && !string.IsNullOrEmpty(UpdatedResultAdditionalInfo.ReportComments);

        /// <summary>
        /// Gets a value indicating whether this instance has critical data but no comments.
        /// </summary>
        /// <value><see langword="true" /> if this instance has critical data but no comments; otherwise, <see langword="false" />.</value>
        public bool IsUncommentedCritical => HasCriticalData && string.IsNullOrEmpty(Comments);         
        
        /// <summary>
        /// Gets a value indicating whether this instance has additional information comments but no comments.
        /// </summary>
        /// <value><see langword="true" /> if this instance has additional information comments but no comments; otherwise, <see langword="false" />.</value>
        public bool IsUncommentedWithAdditionalInfo => HasCommentInUpdatedResultAdditionalInfo && string.IsNullOrEmpty(Comments);

        /// <summary>
        /// Gets a value indicating whether this released instance has a result or flag change and no
        /// comments are provided.
        /// </summary>
        public bool IsUncommentedReleasedChanged => Released && HasResultFlagChange && string.IsNullOrEmpty(Comments);

        /// <summary>
        /// Gets a value indicating whether this instance has result.
        /// </summary>
        /// <value><c>true</c> if this instance has result; otherwise, <c>false</c>.</value>
        public bool HasResult => !string.IsNullOrEmpty(Result);

        #endregion Properties
    }
}
