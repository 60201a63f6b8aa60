/*
 * Models one toxicology result being edited, built on the inherited Runs collection. The run
 * flagged IsTheOne becomes ValidRun, and result, special result, symbol, flag, cutoff, report-as,
 * delta-check and verification values all read through it, while Source properties hold values as
 * loaded. Each Has*Change property compares one pair, two group properties collect them, and
 * HasChanges combines result, clinical range, comment and delta-check changes.
 */
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Results.Toxicology
{
    public class ResultToxicologyDTO : ResultDTO
    {
        public string ReferenceRange { get; set; }
        public string MeasuringUnit { get; set; }
        public string ClinicalRangeComment { get; set; }
        public int ResultScale { get; set; }

        #region SourceValues

        /// <summary>
        /// Values as loaded, set by whoever fills this object; the Has*Change properties compare
        /// current values against them.
        /// </summary>
        public string SourceSymbol { get; set; }
        public string SourceResult { get; set; }
        public string SourceSpecialResult { get; set; }
        public string SourceFlag { get; set; }
        public bool SourceMarkedForReRun { get; set; }
        public string SourceCutOff { get; set; }
        public string SourceToxicologyVerificationValue { get; set; }
        public string SourceReportAs { get; set; }
        public int? SourceDeltaCheckId { get; set; }
        public string SourceClinicalRangeComment { get; set; }
        public string SourceAlphaResultCode { get; set; }
        public string SourceMeasuringUnit { get; set; }
        public string SourceReferenceRange { get; set; }

        #endregion

        /// <summary>
        /// Each of these reads ValidRun anew; with no valid run the text ones give an empty string,
        /// so an empty source then compares as unchanged.
        /// </summary>
        public string Result => ValidRun?.Result ?? string.Empty;

        public string SpecialResult => ValidRun?.SpecialResult ?? string.Empty;

        public string Symbol => ValidRun?.Symbol ?? string.Empty;

        public string Flag => ValidRun?.Flag ?? string.Empty;

        public string CutOff => ValidRun?.Cutoff ?? string.Empty;

        public string ReportAs => ValidRun?.ReportAs ?? string.Empty;

        /// <summary>
        /// These two give null rather than an empty string when there is no valid run.
        /// </summary>
        public int? DeltaCheckId => ValidRun?.DeltaCheckId;

        public string ToxicologyVerificationValue => ValidRun?.ToxicologyVerificationValue;

        public decimal? DecimalResult
        {
            get
            {
                decimal resultToDecimal;

                if (!decimal.TryParse(Result, out resultToDecimal))
                    return null;

                return resultToDecimal;
            }
        }

        /// <summary>
        /// Searches Runs on every read and takes the first run with IsTheOne set; later flagged
        /// runs are ignored, and with none the result is null.
        /// </summary>
        public TestRunDTO ValidRun => Runs.FirstOrDefault(x => x.IsTheOne);

        public bool HasChanges => HasResultChange || HasClinicalRangeChange || HasCommentsChange || HasDeltaChange;

        public bool HasClinicalRangeChange => HasFlagChange || HasRxVerificationChange || HasReportAsChange ||
                                              HasCutOffChange || HasSpecialResultChange ||
                                              HasClinicalRangeCommentChange || HasAlphaResultCodeChange ||
                                              HasReferenceRangeChange || HasMeasuringUnitChange;

        /// <summary>
        /// Combines result, special result, flag and verification-value changes; cutoff, report-as,
        /// units and other clinical range fields are not part of it.
        /// </summary>
        public bool HasResultSymbolFlagChange => HasResultChange || HasSpecialResultChange || HasFlagChange ||
                                                 HasRxVerificationChange;

        public bool HasResultChange
        {
            get
            {
                // Both empty, including a missing valid run with an empty source, means no change.
                if (string.IsNullOrEmpty(SourceResult) && string.IsNullOrEmpty(Result))
                    return false;

                // Numeric results compare by value, so "5" and "5.0" count as unchanged. When
                // either value doesn't parse, the raw text is compared below.
                if (ResultType == ResultType.Numeric &&
                    DecimalResult != null && decimal.TryParse(SourceResult, out var sourceDecimalResult))
                {
                    // For example, Result "4" against source "<5" skips this branch because the
                    // source does not parse, and the text comparison then reports a change.
                    return sourceDecimalResult != DecimalResult;
                }

                // Special results compare SpecialResult; all other types compare the
                // raw text ordinally.
                if (ResultType != ResultType.Special) return string.CompareOrdinal(Result, SourceResult) != 0;

                // A Special result ends here and compares SpecialResult only, so for that type an
                // edit of Result alone counts as unchanged.
                return string.CompareOrdinal(SpecialResult, SourceSpecialResult) != 0;
            }
        }

        /// <summary>
        /// Also counted by both group properties, so for a Special result the same edit shows up in
        /// HasResultChange as well.
        /// </summary>
        public bool HasSpecialResultChange => !(string.IsNullOrEmpty(SourceSpecialResult) &&
                                                string.IsNullOrEmpty(SpecialResult)) &&
                                              string.CompareOrdinal(SpecialResult, SourceSpecialResult) != 0;

        public bool HasFlagChange => !(string.IsNullOrEmpty(SourceFlag) && string.IsNullOrEmpty(Flag)) &&
                                     string.CompareOrdinal(SourceFlag, Flag) != 0;

        /// <summary>
        /// Compares Comments with the inherited SourceComment; null and empty are treated alike,
        /// other text ordinally and case-sensitively.
        /// </summary>
        public bool HasCommentsChange => !(string.IsNullOrEmpty(Comments) && string.IsNullOrEmpty(SourceComment)) &&
                                         string.CompareOrdinal(Comments, SourceComment) != 0;

        /// <summary>
        /// ClinicalRangeComment, AlphaResultCode, MeasuringUnit and ReferenceRange are plain
        /// properties on this object, not values read from the run.
        /// </summary>
        public bool HasClinicalRangeCommentChange => !(string.IsNullOrEmpty(ClinicalRangeComment) &&
                                                       string.IsNullOrEmpty(SourceClinicalRangeComment)) &&
                                                     string.CompareOrdinal(ClinicalRangeComment,
                                                         SourceClinicalRangeComment) != 0;

        public bool HasReportAsChange => !(string.IsNullOrEmpty(SourceReportAs) && string.IsNullOrEmpty(ReportAs)) &&
                                         string.CompareOrdinal(SourceReportAs, ReportAs) != 0;

        public bool HasCutOffChange => !(string.IsNullOrEmpty(SourceCutOff) && string.IsNullOrEmpty(CutOff)) &&
                                       string.CompareOrdinal(SourceCutOff, CutOff) != 0;

        public bool HasAlphaResultCodeChange => !(string.IsNullOrEmpty(SourceAlphaResultCode) &&
                                                  string.IsNullOrEmpty(AlphaResultCode)) &&
                                                string.CompareOrdinal(SourceAlphaResultCode, AlphaResultCode) != 0;

        public bool HasMeasuringUnitChange => !(string.IsNullOrEmpty(SourceMeasuringUnit) &&
                                                string.IsNullOrEmpty(MeasuringUnit)) &&
                                              string.CompareOrdinal(SourceMeasuringUnit, MeasuringUnit) != 0;

        public bool HasReferenceRangeChange => !(string.IsNullOrEmpty(SourceReferenceRange) &&
                                                 string.IsNullOrEmpty(ReferenceRange)) &&
                                               string.CompareOrdinal(SourceReferenceRange, ReferenceRange) != 0;

        public bool HasRxVerificationChange =>
            !(string.IsNullOrEmpty(SourceToxicologyVerificationValue) &&
              string.IsNullOrEmpty(ToxicologyVerificationValue)) &&
            string.CompareOrdinal(SourceToxicologyVerificationValue, ToxicologyVerificationValue) != 0;

        /// <summary>
        /// Nullable comparison: with no valid run DeltaCheckId is null, so a non-null source id
        /// reads as a change.
        /// </summary>
        public bool HasDeltaChange => SourceDeltaCheckId != DeltaCheckId;

        public string Comments { get; set; }

        public IEnumerable<int> OrderMedicationIds { get; set; }

        public IEnumerable<int> TestMedicationIds { get; set; }

        public string AlphaResultCode { get; set; }

        /// <summary>
        /// Special results count as present when SpecialResult has text, all others when Result has
        /// text; with no valid run both are empty, so this is false.
        /// </summary>
        public bool HasResult => ResultType != ResultType.Special ? !string.IsNullOrEmpty(Result) : !string.IsNullOrEmpty(SpecialResult);
    }
}
