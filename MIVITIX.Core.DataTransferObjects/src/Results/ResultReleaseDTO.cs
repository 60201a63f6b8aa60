/*
 * Carries one test's release state together with order, patient, locking and document data.
 * Current review, release and preliminary flags sit beside Source copies as loaded; unlike
 * ResultEditableDTO, no change properties are derived from them here, so any comparison is left to
 * the code using this type.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class ResultReleaseDTO : LISDTO
    {
        public ResultReleaseDTO()
        {
            // DocumentIds starts as an empty list so documents can be appended without a null
            // check.
            DocumentIds = new List<int>();
        }

        public string Comments { get; set; }
        public string OrderCode { get; set; }
        public int OrderId { get; set; }
        public AgeDTO PatientAge { get; set; }
        public Gender? PatientGender { get; set; }
        public bool PreliminaryReleased { get; set; }
        public bool Released { get; set; }
        public ResultType ResultType { get; set; }
        public bool Reviewed { get; set; }
        public DateTime? ReviewedDate { get; set; }
        public bool SourcePreliminaryReleased { get; set; }
        public bool SourceReleased { get; set; }
        public bool SourceReviewed { get; set; }
        public TestStatus Status { get; set; }
        public int TestId { get; set; }
        public TestType Type { get; set; }
        public int? ValidRunId { get; set; }
        public string LockedUserName { get; set; }
        public bool MarkedForReRun { get; set; }
        public bool Cancelled { get; set; }
        public List<int> DocumentIds { get; set; }
        /// <summary>
        /// Display order of the test: its group's ordinal number times 1000 plus the test's sort,
        /// as OrderResultDTO.Sort.
        /// </summary>
        public int Sort { get; set; }
    }
}
