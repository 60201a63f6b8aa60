/*
 * Holds one test result of an order with its release, review, preliminary and critical-result
 * state, and next to it a Source copy of the editable parts. The Has...Change properties compare
 * the current values with the Source ones so a caller can tell what was edited. The constructor
 * starts Runs and both document id lists empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class ResultDTO : LISDTO
    {
        public ResultDTO()
        {
            Runs = new List<TestRunDTO>();
            DocumentIds = new List<int>();
            SourceDocumentIds = new List<int>();
        }

        public bool Cancelled { get; set; }
        public CriticalResultInfoDTO CriticalResultData { get; set; }
        public DateTime OrderCollectionDate { get; set; }
        public int OrderId { get; set; }
        public int? ParentId { get; set; }
        public bool PreliminaryReleased { get; set; }
        public DateTime? PreliminaryReleasedDate { get; set; }
        public RatioFormula RatioFormula { get; set; }
        public int ReflexDepth { get; set; }
        public int? ReflexParentId { get; set; }
        public int? ReflexRuleOwnerId { get; set; }
        public bool Released { get; set; }
        public int? ReleasedById { get; set; }
        public DateTime? ReleasedDate { get; set; }
        public ResultType ResultType { get; set; }
        public bool Reviewed { get; set; }
        public DateTime? ReviewedDate { get; set; }
        public TestStatus Status { get; set; }
        public string TestCode { get; set; }
        public int TestId { get; set; }
        public string TestName { get; set; }
        public TestType Type { get; set; }
        public UpdatedResultAdditionalInfoDTO UpdatedResultAdditionalInfo { get; set; }
        public int? ValidRunId { get; set; }
        public virtual List<TestRunDTO> Runs { get; set; }
        public List<int> DocumentIds { get; set; }
        public List<int> SourceDocumentIds { get; set; }
        public string SourceComment { get; set; }
        public bool SourcePreliminaryReleased { get; set; }
        public bool SourceReleased { get; set; }
        public bool SourceReviewed { get; set; }
        /// <summary>
        /// The Source properties are the baseline that the Has...Change properties compare against.
        /// </summary>
        public CriticalResultInfoDTO SourceCriticalResultData { get; set; }
        public UpdatedResultAdditionalInfoDTO SourceUpdatedResultAdditionalInfo { get; set; }

        /// <summary>
        /// Each of these three flags is true when the current bool differs from its Source value,
        /// in either direction.
        /// </summary>
        public bool HasReleaseChange => SourceReleased != Released;
        public bool HasPreliminaryReleaseChange => SourcePreliminaryReleased != PreliminaryReleased;
        public bool HasReviewChange => SourceReviewed != Reviewed;
        /// <summary>
        /// Counts must match and the union must add nothing new. For example, current [1,2] against
        /// source [2,1] gives no change, while [1,2] against [1,3] gives a union of [1,2,3], whose
        /// count of 3 differs from 2, so a change is reported.
        /// </summary>
        public bool HasDocumentChange => DocumentIds.Count != SourceDocumentIds.Count || DocumentIds.Union(SourceDocumentIds).Count() != DocumentIds.Count;
        /// <summary>
        /// Compares the reason and the labeling by value and the two strings ordinally: the check
        /// is case-sensitive, and null equals only null. Both CriticalResultData and
        /// SourceCriticalResultData must be non-null before this is read.
        /// </summary>
        public bool HasCriticalResultInfoChange => CriticalResultData.ConfirmationReason != SourceCriticalResultData.ConfirmationReason ||
                                                   CriticalResultData.ProperlyLabeled != SourceCriticalResultData.ProperlyLabeled ||
                                                   string.CompareOrdinal(CriticalResultData.SpecimenIntegrity, SourceCriticalResultData.SpecimenIntegrity) != 0 ||
                                                   string.CompareOrdinal(CriticalResultData.Comments, SourceCriticalResultData.Comments) != 0;
        /// <summary>
        /// Compares the internal and report comments ordinally in the same way; both info objects
        /// must be set before this is read.
        /// </summary>
        public bool HasUpdatedResultAdditionalChange => string.CompareOrdinal(UpdatedResultAdditionalInfo.InternalComments, SourceUpdatedResultAdditionalInfo.InternalComments) != 0 ||
                                                        string.CompareOrdinal(UpdatedResultAdditionalInfo.ReportComments, SourceUpdatedResultAdditionalInfo.ReportComments) != 0;

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int RunNumber { get; set; }
    }
}
