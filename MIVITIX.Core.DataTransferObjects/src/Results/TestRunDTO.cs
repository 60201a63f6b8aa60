/*
 * Holds one run of a test result as edited, with a Source copy of each editable field as loaded.
 * The Has*Change properties compare each pair, group the flag, report-as, cutoff, special result
 * and verification comparisons under HasClinicalRangeChange, and fold everything into HasChanges
 * along with result, symbol, active, comment and delta-check changes.
 */
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results
{
    public class TestRunDTO : LISDTO
    {
        public string Comments { get; set; }
        public string Cutoff { get; set; }
        public int? DeltaCheckId { get; set; }
        public string Flag { get; set; }
        public int? InstrumentId { get; set; }
        /// <summary>
        /// ResultToxicologyDTO takes the first run with this set as its valid run.
        /// </summary>
        public bool IsTheOne { get; set; }
        public int ParentId { get; set; }
        public string ReportAs { get; set; }
        public string Result { get; set; }
        public List<TestRunResultCommentDTO> ResultComments { get; set; }
        public DateTime? ResultEnteredDate { get; set; }
        public int RunNumber { get; set; }
        public string SpecialResult { get; set; }
        public string Symbol { get; set; }
        public string ToxicologyVerificationValue { get; set; }

        public string SourceResult { get; set; }
        public string SourceSpecialResult { get; set; }
        public string SourceSymbol { get; set; }
        public string SourceReportAs { get; set; }
        public string SourceCutOff { get; set; }
        public int? SourceDeltaCheckId { get; set; }
        public string SourceFlag { get; set; }
        public string SourceComments { get; set; }
        public string SourceToxicologyVerificationValue { get; set; }
        public bool SourceActive { get; set; }

        /// <summary>
        /// True if any single comparison differs; evaluation runs left to right and stops at the
        /// first true one.
        /// </summary>
        public bool HasChanges => HasResultChange || HasSymbolChange || HasActiveChange || HasCommentChange ||
                                  HasClinicalRangeChange || HasDeltaChange;

        public bool HasClinicalRangeChange => HasFlagChange || HasReportAsChange || HasCutOffChange ||
                                              HasSpecialResultChange || HasRxVerificationChange;

        /// <summary>
        /// The text comparisons all follow this shape: null and empty count as equal, so null
        /// against "" is no change while null against "H" is one; otherwise CompareOrdinal is
        /// case-sensitive, so "h" against "H" counts as a change.
        /// </summary>
        public bool HasFlagChange => !(string.IsNullOrEmpty(SourceFlag) && string.IsNullOrEmpty(Flag)) &&
                                     string.CompareOrdinal(SourceFlag, Flag) != 0;

        public bool HasSymbolChange => !(string.IsNullOrEmpty(SourceSymbol) && string.IsNullOrEmpty(Symbol)) &&
                                       string.CompareOrdinal(Symbol, SourceSymbol) != 0;

        public bool HasResultChange => !(string.IsNullOrEmpty(SourceResult) && string.IsNullOrEmpty(Result)) &&
                                       string.CompareOrdinal(Result, SourceResult) != 0;

        public bool HasSpecialResultChange => !(string.IsNullOrEmpty(SourceSpecialResult) &&
                                                string.IsNullOrEmpty(SpecialResult)) &&
                                              string.CompareOrdinal(SpecialResult, SourceSpecialResult) != 0;

        public bool HasReportAsChange => !(string.IsNullOrEmpty(SourceReportAs) && string.IsNullOrEmpty(ReportAs)) &&
                                         string.CompareOrdinal(SourceReportAs, ReportAs) != 0;

        public bool HasCutOffChange => !(string.IsNullOrEmpty(SourceCutOff) && string.IsNullOrEmpty(Cutoff)) &&
                                       string.CompareOrdinal(SourceCutOff, Cutoff) != 0;

        public bool HasRxVerificationChange =>
            !(string.IsNullOrEmpty(SourceToxicologyVerificationValue) &&
              string.IsNullOrEmpty(ToxicologyVerificationValue)) &&
            string.CompareOrdinal(SourceToxicologyVerificationValue, ToxicologyVerificationValue) != 0;

        /// <summary>
        /// Nullable comparison: null against null is equal, while null against 4, or 3 against 4,
        /// is a change.
        /// </summary>
        public bool HasDeltaChange => SourceDeltaCheckId != DeltaCheckId;

        public bool HasCommentChange => !(string.IsNullOrEmpty(Comments) && string.IsNullOrEmpty(SourceComments)) &&
                                        string.CompareOrdinal(Comments, SourceComments) != 0;

        /// <summary>
        /// Active comes from the base type and is compared with SourceActive as loaded.
        /// </summary>
        public bool HasActiveChange => Active != SourceActive;

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string RepeatOption { get; set; }
        public bool RepeatedInValidRun { get; set; }
        public string ResultValue { get; set; }
        public string TestType { get; set; }
    }
}
