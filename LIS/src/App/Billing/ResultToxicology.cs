/*
 * Holds an editable toxicology result that recalculates its clinical range around saves, flags
 * unreportable results and can roll its fields back to a source snapshot. In the save hooks, the
 * current values are copied into a ResultClinicalRangeDTO and passed to ResultToxicologyServices,
 * and selected fields are then copied back. The Source-prefixed values act as the baseline:
 * RevertChanges restores from them, and the change flags compare against them.
 * CheckUnreportableResult first maps the object to an editable DTO, so its verdict depends on the
 * configured AutoMapper mapping.
 */
#region

using System;
using LIS.Automapper;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;

#endregion

namespace App.Billing
{
    internal class ResultToxicology : ToxicologyResult2
    {
        #region Members

        /// <summary>
        /// Set through the out parameter of the validation call in CheckUnreportableResult, and
        /// null until that method runs.
        /// </summary>
        private string _UnreportableResultMessage;

        #endregion


        #region Properties

        public int RunNumber { get; set; }
        /// <summary>
        /// Baselines for Active and Updated: RevertChanges copies them back, and HasActiveChange
        /// and HasUpdatedChange compare against them.
        /// </summary>
        public bool SourceActive { get; set; }
        public bool SourceUpdated { get; set; }


        public bool Updated { get; set; }


        #endregion

        #region Constructor

        public ResultToxicology()
        {

        }

        #endregion

        #region public Methods
        /// <summary>
        /// Refreshes the clinical range.
        /// </summary>
        public override void OnAfterSave()
        {
            // Without a Test there are no clinical ranges to evaluate, so the hook does nothing.
            if (Test == null)
            {
                return;
            }

            ResultClinicalRangeDTO ClinicalRangeDTO = new ResultClinicalRangeDTO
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
                ClinicalRanges = Test,
                OrderMedications = OrderMedications,
                Medications = Medications,
                RxVerification = RxVerification,
            };
            ResultToxicologyServices.RefreshClinicalRange(ClinicalRangeDTO);

            // Only the fields read back here take effect. SpecialResult and AlphaResultCode come
            // out of the DTO without being passed in, and Result, Symbol and the medication lists
            // are never copied back.
            ReferenceRange = ClinicalRangeDTO.ReferenceRange;
            MeasuringUnit = ClinicalRangeDTO.MeasuringUnit;
            SpecialResult = ClinicalRangeDTO.SpecialResult;
            Flag = ClinicalRangeDTO.Flag;
            ReportAs = ClinicalRangeDTO.ReportAs;
            CutOff = ClinicalRangeDTO.CutOff;
            ClinicalRangeComment = ClinicalRangeDTO.ClinicalRangeComment;
            AlphaResultCode = ClinicalRangeDTO.AlphaResultCode;
            RxVerification = ClinicalRangeDTO.RxVerification;
        }

        /// <summary>
        /// Refreshes the unit and range.
        /// </summary>
        public override void OnBeforeSave()
        {
            if (Test == null)
            {
                return;
            }

            // Unlike the after-save hook, this DTO carries no medication data and only range, unit
            // and comment are read back, so Flag, ReportAs and CutOff stay as they were.
            ResultClinicalRangeDTO ClinicalRangeDTO = new ResultClinicalRangeDTO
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
                ClinicalRanges = Test,
            };
            ResultToxicologyServices.RefreshUnitAndRange(ClinicalRangeDTO);

            ReferenceRange = ClinicalRangeDTO.ReferenceRange;
            MeasuringUnit = ClinicalRangeDTO.MeasuringUnit;
            ClinicalRangeComment = ClinicalRangeDTO.ClinicalRangeComment;
        }

        public void CheckUnreportableResult()
        {
            ResultToxicologyEditableDTO resultVO = LISMapper.Instance.Mapper.Map<ResultToxicology, ResultToxicologyEditableDTO>(this);

            // The service returns true for a reportable result, hence the negation; the result is
            // passed both inside the DTO and as a separate argument.
            IsUnreportableResult = !ResultToxicologyServices.ValidateUnreportableResult(resultVO, resultVO.Result, out _UnreportableResultMessage);

            // Converts the unreportable result message to plain text
            if (!String.IsNullOrEmpty(_UnreportableResultMessage))
            {
                // Runs only for a non-empty message, so a null or empty message is kept as is.
                _UnreportableResultMessage = HtmlHelper.ExtractPlainText(_UnreportableResultMessage);
            }
        }

        public override string ToString()
        {
            // Within this class, RunNumber is read only here.
            return string.Format("Code={0},Name={1},RunNo={2},Result={3},Flags={4},Updated={5}", TestCode, TestName, RunNumber, Result, Flag, Updated);
        }

        #endregion

        #region Restore Member Methods

        /// <summary>
        /// Restores the member's values from it's Reference Property
        /// </summary>
        internal override void RevertChanges()
        {
            // Updated is restored from SourceUpdated, so HasUpdatedChange is false right after a
            // revert.
            Updated = SourceUpdated;
            SpecialResult = SourceSpecialResult;
            Flag = SourceFlag;
            CutOff = SourceCutOff;
            ReportAs = SourceReportAs;
            DeltaCheckId = SourceDeltaCheckId;
            RxVerification = SourceRxVerification;
            ClinicalRangeComment = SourceClinicalRangeComment;
            AlphaResultCode = SourceAlphaResultCode;

            MeasuringUnit = SourceMeasuringUnit;
            ReferenceRange = SourceReferenceRange;
            Comments = SourceComment;
            DocumentIds = SourceDocumentIds;
    
            Active = SourceActive;

            // Symbol and Result are restored only for qualitative tests; other test types keep
            // their current values.
            if (Type == MIVITIX.Core.Shared.Enums.TestType.Qualitative)
            {
                Symbol = SourceSymbol;
                Result = SourceResult;
            }

            // Assigning a clone keeps the live value and the snapshot as separate objects; the as
            // cast yields null if Clone returns another type.
            CriticalResultData = SourceCriticalResultData.Clone() as CriticalResultInfoDTO;
        }

        #endregion

        #region GetChanges() and dependent properties

        public override bool HasChanges
        {
            get
            {
                // Qualitative tests count only result, clinical range and delta changes. Other
                // types also count Updated, critical result info, comments and Active, but not
                // HasResultChange.
                if (this.Type == MIVITIX.Core.Shared.Enums.TestType.Qualitative)
                {
                    return HasResultChange || HasClinicalRangeChange || HasDeltaChange;
                }
                else
                {
                    return HasUpdatedChange
                    || HasCriticalResultInfoChange
                    || HasCommentsChange
                    || HasActiveChange
                    || HasClinicalRangeChange
                    || HasDeltaChange;
                }
            }
        }

        public bool HasUpdatedChange { get { return SourceUpdated != Updated; } }
        public bool HasActiveChange { get { return SourceActive != Active; } }

        #endregion



        #region New members

        private bool isUnreportableResult;
        /// <summary>
        /// Gets a value indicating whether the result is Unreportable.
        /// </summary>
        public bool IsUnreportableResult
        {
            get { return isUnreportableResult; }
            // With a private setter, only CheckUnreportableResult sets this flag, so it is false
            // until that method is called.
            private set { isUnreportableResult = value; }
        }

        /// <summary>
        /// Plain-text message from the last CheckUnreportableResult call; null before any call.
        /// </summary>
        public string UnreportableResultMessage
        {
            get { return _UnreportableResultMessage; }
        }
        #endregion
    }
}
