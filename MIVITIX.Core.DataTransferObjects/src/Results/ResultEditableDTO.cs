/*
 * Carries one test result being edited for review and release, with its order and patient context.
 * Each of the three Source flags holds the state as loaded, and each Has*Change property compares
 * it with the matching current flag, so HasChanges reports whether the edit alters release,
 * preliminary release or review state.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class ResultEditableDTO : LISDTO
    {
        private TestResultDTO _test;

        public TestType Type { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public int WorkSheetId { get; set; }
        public TestStatus Status { get; set; }
        public bool Reviewed { get; set; }
        public bool Released { get; set; }
        public bool PreliminaryReleased { get; set; }
        public DateTime? ReleasedDate { get; set; }
        public DateTime? PreliminaryReleasedDate { get; set; }
        public DateTime? ReviewedDate { get; set; }
        public int OrderId { get; set; }
        public int? ReleasedById { get; set; }
        public int? ParentId { get; set; }
        public ResultType ResultType { get; set; }
        public int? ValidRunId { get; set; }
        public RatioFormula RatioFormula { get; set; }
        public DateTime OrderCollectionDate { get; set; }
        public AgeDTO PatientAge { get; set; }
        public Gender? PatientGender { get; set; }
        public string Comments { get; set; }
        public string OrderCode { get; set; }

        public CriticalResultInfoDTO CriticalResultData { get; set; }

        public UpdatedResultAdditionalInfoDTO UpdatedResultAdditionalInfo { get; set; }

        public bool SourceReleased { get; set; }
        public bool SourcePreliminaryReleased { get; set; }
        public bool SourceReviewed { get; set; }
        /// <summary>
        /// Plain wrapper over _test; reading or writing it has no side effects.
        /// </summary>
        public TestResultDTO Test { get => _test; set => _test = value; }
        /// <summary>
        /// For example, SourceReleased false with Released true gives true here, which alone makes
        /// HasChanges true.
        /// </summary>
        public bool HasReleaseChange => SourceReleased != Released;
        public bool HasPreliminaryReleaseChange => SourcePreliminaryReleased != PreliminaryReleased;
        public bool HasReviewChange => SourceReviewed != Reviewed;
        /// <summary>
        /// Virtual, so a derived type can widen what counts as a change; no other property here,
        /// such as Comments or Status, takes part in this check.
        /// </summary>
        public virtual bool HasChanges => HasReleaseChange || HasReviewChange || HasPreliminaryReleaseChange;
    }
}
