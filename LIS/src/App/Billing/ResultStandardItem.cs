/*
 * Holds one standard test result being edited, with the Source* values kept as a snapshot of what
 * was loaded. After a save, OnAfterSave sends the current values through the clinical-range
 * service and copies the recalculated range, flag and related fields back. CheckUnreportable maps
 * the item to an editable DTO, asks the service whether the result is reportable, and keeps any
 * message as plain text. RevertChanges and the Has*Change properties both work against the
 * snapshot, and both treat Symbol and Result as editable only for quantitative tests.
 */
using AutoMapper;
using LIS.Automapper;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

namespace App.Billing
{
    internal class ResultStandardItem : TestResultItem
    {
        /// <summary>
        /// Null until CheckUnreportable runs; after that it holds the service's message, stripped
        /// of HTML when it is not empty.
        /// </summary>
        private string m_unreportableResultMessage;

        public ResultStandardItem()
        {
        }  

        public int RunNumber { get; set; }

        public bool SourceActive { get; set; }

        public bool SourceUpdated { get; set; }

        public bool Updated { get; set; }

        public override void OnAfterSave()
        {
            // Without a test there are no clinical ranges to pass as ClinicalRanges, so the
            // recalculation is skipped and every field stays as it is.
            if (Test == null)
            {
                return;
            }

            var result = new ResultClinicalRangeDTO()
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

            ResultStandardServices.RefreshClinicalRange(result);

            // Only the derived fields are copied back; the Result, Symbol and ResultType sent to
            // the service are left untouched on this item.
            ReferenceRange = result.ReferenceRange;
            MeasuringUnit = result.MeasuringUnit;

            SpecialResult = result.SpecialResult;

            Flag = result.Flag;
            ReportAs = result.ReportAs;
            CutOff = result.CutOff;
            ClinicalRangeComment = result.ClinicalRangeComment;
            AlphaResultCode = result.AlphaResultCode;
        }

        public void CheckUnreportable()
        {
            var entryResult = LISMapper.Instance.Mapper.Map<ResultStandardItem, ResultStandardEditableDTO>(this);
            // The service returns true for a reportable result, so the negation makes
            // IsUnreportableResult true only when validation fails.
            IsUnreportableResult = !ResultStandardServices.ValidateUnreportableResult(entryResult, entryResult.Result, out m_unreportableResultMessage);
            if (string.IsNullOrEmpty(m_unreportableResultMessage) == false)
                m_unreportableResultMessage = HtmlHelper.ExtractPlainText(m_unreportableResultMessage);
        }

        public override string ToString()
        {
            return $"Code: {this.TestCode} - Name: {this.TestName} - Run: {this.RunNumber} - Result: {Result} - Flag: {Flag} - Updated: {Updated}";
        }

        internal override void RevertChanges()
        {
            this.Updated = this.SourceUpdated;

            this.SpecialResult = this.SourceSpecialResult;
            this.Flag = this.SourceFlag;
            this.CutOff = this.SourceCutOff;
            this.ReportAs = this.SourceReportAs;
            this.DeltaCheckId = this.SourceDeltaCheckId;
            this.ClinicalRangeComment = this.SourceClinicalRangeComment;
            this.AlphaResultCode = this.SourceAlphaResultCode;
            this.MeasuringUnit = this.SourceMeasuringUnit;
            this.ReferenceRange = this.SourceReferenceRange;
            this.Comments = this.SourceComment;
            this.DocumentIds = this.SourceDocumentIds;

            this.Active = this.SourceActive;

            // Result and Symbol are restored only for quantitative tests, which matches HasChanges
            // counting result changes only for that type.
            if (this.Type == TestType.Quantitative)
            {
                this.Symbol = this.SourceSymbol;
                this.Result = this.SourceResult;
            }

            this.CriticalResultData = this.SourceCriticalResultData.Clone() as CriticalResultInfoDTO;
        }

        /// <summary>
        /// For every type the updated, critical, comment and active changes count.
        /// Range and delta changes count for every type, and result changes count only for
        /// quantitative tests.
        /// </summary>
        public override bool HasChanges => HasUpdatedChange || HasCriticalResultInfoChange 
            || HasCommentsChange || HasActiveChange || HasClinicalRangeChange 
            || HasDeltaChange || (Type == TestType.Quantitative && HasResultChange);

        /// <summary>
        /// True when Updated differs from the value loaded into SourceUpdated, for example false
        /// when loaded and true now.
        /// </summary>
        public bool HasUpdatedChange => !(SourceUpdated == Updated);

        public bool HasActiveChange => !(SourceActive == Active);

        public bool IsUnreportableResult { get; private set; }

        public string UnreportableResultMessage => m_unreportableResultMessage;
    }
}
