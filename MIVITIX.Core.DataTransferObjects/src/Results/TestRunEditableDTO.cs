/*
 * Holds the editable fields of one test run, including the delta check both as an id and as a full
 * object. Unlike TestRunDTO it keeps no Source copies and derives no change flags, so it only
 * carries values.
 */
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class TestRunEditableDTO : LISDTO
    {
        public int ParentId { get; set; }
        public bool IsTheOne { get; set; }
        public int RunNumber { get; set; }
        public string Result { get; set; }
        public string SpecialResult { get; set; }
        public string Symbol { get; set; }
        public DateTime? ResultEnteredDate { get; set; }
        public string Comments { get; set; }
        public int? InstrumentId { get; set; }
        public int? DeltaCheckId { get; set; }
        public DeltaCheckDTO DeltaCheck { get; set; }
        /// <summary>
        /// Not initialized here; null until assigned.
        /// </summary>
        public List<TestRunResultCommentDTO> ResultComments { get; set; }
        public string Flag { get; set; }
        public string ReportAs { get; set; }
        public string ToxicologyVerificationValue { get; set; }
        public string Cutoff { get; set; }
    }
}
