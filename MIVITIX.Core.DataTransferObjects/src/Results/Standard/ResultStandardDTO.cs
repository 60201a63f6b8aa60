using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Results.Standard
{
    /// <summary>
    /// Class ResultStandardDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.ResultDTO" />
    public class ResultStandardDTO : ResultDTO
    {
        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Format is "code - name => result -flag". Result and Flag are never null, because
            // they fall back to empty strings.
            return this.TestCode + " - " + this.TestName + " => " + this.Result + " -" + this.Flag;
        }

        /// <summary>
        /// Gets or sets the reference range.
        /// </summary>
        /// <value>The reference range.</value>
        public string ReferenceRange { get; set; }

        /// <summary>
        /// Gets or sets the measuring unit.
        /// </summary>
        /// <value>The measuring unit.</value>
        public string MeasuringUnit { get; set; }

        /// <summary>
        /// Gets or sets the clinical range comment.
        /// </summary>
        /// <value>The clinical range comment.</value>
        public string ClinicalRangeComment { get; set; }

        /// <summary>
        /// Gets or sets the result scale.
        /// </summary>
        /// <value>The result scale.</value>
        public int ResultScale { get; set; }

        /// <summary>
        /// Gets or sets the alpha result code.
        /// </summary>
        /// <value>The alpha result code.</value>
        public string AlphaResultCode { get; set; }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public string Comments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [marked for re run].
        /// </summary>
        /// <value><c>true</c> if [marked for re run]; otherwise, <c>false</c>.</value>
        public bool MarkedForReRun { get; set; }

        /// <summary>
        ///     Gets or sets the source symbol
        /// </summary>
        /// <value>The source symbol.</value>
        public string SourceSymbol { get; set; }

        /// <summary>
        /// Gets or sets the source result.
        /// </summary>
        /// <value>The source result.</value>
        public string SourceResult { get; set; }

        /// <summary>
        /// Gets or sets the source special result.
        /// </summary>
        /// <value>The source special result.</value>
        public string SourceSpecialResult { get; set; }

        /// <summary>
        /// Gets or sets the source flag.
        /// </summary>
        /// <value>The source flag.</value>
        public string SourceFlag { get; set; }

        /// <summary>
        /// Gets or sets the source cut off.
        /// </summary>
        /// <value>The source cut off.</value>
        public string SourceCutOff { get; set; }

        /// <summary>
        /// Gets or sets the source report as.
        /// </summary>
        /// <value>The source report as.</value>
        public string SourceReportAs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [source marked for re run].
        /// </summary>
        /// <value><c>true</c> if [source marked for re run]; otherwise, <c>false</c>.</value>
        public bool SourceMarkedForReRun { get; set; }

        /// <summary>
        /// Gets or sets the source delta check identifier.
        /// </summary>
        /// <value>The source delta check identifier.</value>
        public int? SourceDeltaCheckId { get; set; }

        /// <summary>
        /// Gets or sets the source clinical range comment.
        /// </summary>
        /// <value>The source clinical range comment.</value>
        public string SourceClinicalRangeComment { get; set; }

        /// <summary>
        /// Gets or sets the source alpha result code.
        /// </summary>
        /// <value>The source alpha result code.</value>
        public string SourceAlphaResultCode { get; set; }

        /// <summary>
        /// Gets or sets the source measuring unit.
        /// </summary>
        /// <value>The source measuring unit.</value>
        public string SourceMeasuringUnit { get; set; }

        /// <summary>
        /// Gets or sets the source reference range.
        /// </summary>
        /// <value>The source reference range.</value>
        public string SourceReferenceRange { get; set; }

        /// <summary>
        ///     Gets the current result
        /// </summary>
        /// <value>The result.</value>
        public string Result => this.ValidRun?.Result ?? string.Empty;

        /// <summary>
        /// Gets the special result.
        /// </summary>
        /// <value>The special result.</value>
        public string SpecialResult => this.ValidRun?.SpecialResult ?? string.Empty;

        /// <summary>
        ///     Gets the current symbol
        /// </summary>
        /// <value>The symbol.</value>
        public string Symbol => this.ValidRun?.Symbol ?? string.Empty;

        /// <summary>
        ///     Gets the current flag
        /// </summary>
        /// <value>The flag.</value>
        public string Flag => this.ValidRun?.Flag ?? string.Empty;

        /// <summary>
        ///     Gets the cut off
        /// </summary>
        /// <value>The cut off.</value>
        public string CutOff => this.ValidRun?.Cutoff ?? string.Empty;

        /// <summary>
        ///     Gets the report as
        /// </summary>
        /// <value>The report as.</value>
        public string ReportAs => this.ValidRun?.ReportAs ?? string.Empty;

        /// <summary>
        /// Gets the delta check identifier.
        /// </summary>
        /// <value>The delta check identifier.</value>
        public int? DeltaCheckId => this.ValidRun?.DeltaCheckId;

        /// <summary>
        /// Gets the decimal result.
        /// </summary>
        /// <value>The decimal result.</value>
        public decimal? DecimalResult
        {
            get
            {
                // Returns null when the result is empty or does not parse as a decimal under the
                // current culture.
                if (!decimal.TryParse(this.Result, out var dl))
                {
                    return null;
                }

                return dl;
            }
        }

        /// <summary>
        /// Gets the current valid run
        /// </summary>
        /// <value>The valid run.</value>
        public TestRunDTO ValidRun => this.Runs.FirstOrDefault(x => x.IsTheOne);

        /// <summary>
        /// Gets a value indicating whether this instance has changes.
        /// </summary>
        /// <value><c>true</c> if this instance has changes; otherwise, <c>false</c>.</value>
        public bool HasChanges => this.HasResultChange || this.HasSymbolChange || this.HasClinicalRangeChange ||
                                  this.HasCommentsChange || this.HasDeltaChange;

        /// <summary>
        /// Gets a value indicating whether this instance has result change.
        /// </summary>
        /// <value><c>true</c> if this instance has result change; otherwise, <c>false</c>.</value>
        public bool HasResultSymbolFlagChange => this.HasResultChange || this.HasSymbolChange || this.HasFlagChange;

        /// <summary>
        /// Gets a value indicating whether this instance has clinical range change.
        /// </summary>
        /// <value><c>true</c> if this instance has clinical range change; otherwise, <c>false</c>.</value>
        public bool HasClinicalRangeChange =>
            this.HasFlagChange || this.HasReportAsChange || this.HasCutOffChange || this.HasSpecialResultChange ||
            this.HasClinicalRangeCommentChange || this.HasAlphaResultCodeChange || this.HasReferenceRangeChange ||
            this.HasMeasuringUnitChange;

        /// <summary>
        /// Gets a value indicating whether this instance has flag change.
        /// </summary>
        /// <value><c>true</c> if this instance has flag change; otherwise, <c>false</c>.</value>
        public bool HasFlagChange
        {
            get
            {
                // Null and empty on both sides count as no change, so an unset flag that becomes
                // blank is not reported.
                if (string.IsNullOrEmpty(this.SourceFlag) && string.IsNullOrEmpty(this.Flag))
                {
                    return false;
                }

                return string.CompareOrdinal(this.SourceFlag, this.Flag) != 0;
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
                // Both sides empty means no change, and this must run before the numeric branch,
                // where an empty value would fail to parse and be reported as changed.
                if (string.IsNullOrEmpty(this.SourceResult) && string.IsNullOrEmpty(this.Result))
                {
                    return false;
                }

                // These six result types are compared by decimal value, so "10" and "10.00" are
                // equal. All other types compare as exact ordinal text.
                if (this.ResultType == ResultType.Numeric || this.ResultType == ResultType.Lota ||
                    this.ResultType == ResultType.Discrete || this.ResultType == ResultType.Dilution ||
                    this.ResultType == ResultType.Calculated || this.ResultType == ResultType.Ratio)
                {
                    // Both sides must parse before values are compared. If either side is
                    // non-numeric, the two values are compared as exact ordinal text, so an
                    // empty string against "5" counts as changed.
                    if (decimal.TryParse(this.Result, out var newResult) &&
                        decimal.TryParse(this.SourceResult, out var oResult))
                    {
                        return newResult != oResult;
                    }

                    return string.CompareOrdinal(this.Result, this.SourceResult) != 0;
                }

                // Exact ordinal text comparison; case and whitespace differences count as changes.
                return string.CompareOrdinal(this.Result, this.SourceResult) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has special result change.
        /// </summary>
        /// <value><c>true</c> if this instance has special result change; otherwise, <c>false</c>.</value>
        public bool HasSpecialResultChange
        {
            get
            {
                // Null and empty on both sides count as no change. Otherwise the values must match
                // exactly, ordinal and case-sensitive.
                if (string.IsNullOrEmpty(this.SourceSpecialResult) && string.IsNullOrEmpty(this.SpecialResult))
                {
                    return false;
                }

                return string.CompareOrdinal(this.SpecialResult, this.SourceSpecialResult) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has symbol change.
        /// </summary>
        /// <value><c>true</c> if this instance has symbol change; otherwise, <c>false</c>.</value>
        public bool HasSymbolChange
        {
            get
            {
                if (string.IsNullOrEmpty(this.SourceSymbol) && string.IsNullOrEmpty(this.Symbol))
                {
                    return false;
                }

                return string.CompareOrdinal(this.Symbol, this.SourceSymbol) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has comments change.
        /// </summary>
        /// <value><c>true</c> if this instance has comments change; otherwise, <c>false</c>.</value>
        public bool HasCommentsChange
        {
            get
            {
                // Compares Comments with SourceComment; null and empty on both sides are treated
                // as equal.
                if (string.IsNullOrEmpty(this.Comments) && string.IsNullOrEmpty(this.SourceComment))
                {
                    return false;
                }

                return string.CompareOrdinal(this.Comments, this.SourceComment) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has clinical range comment change.
        /// </summary>
        /// <value><c>true</c> if this instance has clinical range comment change; otherwise, <c>false</c>.</value>
        public bool HasClinicalRangeCommentChange
        {
            get
            {
                if (string.IsNullOrEmpty(this.ClinicalRangeComment) &&
                    string.IsNullOrEmpty(this.SourceClinicalRangeComment))
                {
                    return false;
                }

                return string.CompareOrdinal(this.ClinicalRangeComment, this.SourceClinicalRangeComment) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has report as change.
        /// </summary>
        /// <value><c>true</c> if this instance has report as change; otherwise, <c>false</c>.</value>
        public bool HasReportAsChange
        {
            get
            {
                if (string.IsNullOrEmpty(this.SourceReportAs) && string.IsNullOrEmpty(this.ReportAs))
                {
                    return false;
                }

                return string.CompareOrdinal(this.SourceReportAs, this.ReportAs) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has cut off change.
        /// </summary>
        /// <value><c>true</c> if this instance has cut off change; otherwise, <c>false</c>.</value>
        public bool HasCutOffChange
        {
            get
            {
                if (string.IsNullOrEmpty(this.SourceCutOff) && string.IsNullOrEmpty(this.CutOff))
                {
                    return false;
                }

                return string.CompareOrdinal(this.SourceCutOff, this.CutOff) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has alpha result code change.
        /// </summary>
        /// <value><c>true</c> if this instance has alpha result code change; otherwise, <c>false</c>.</value>
        public bool HasAlphaResultCodeChange
        {
            get
            {
                if (string.IsNullOrEmpty(this.SourceAlphaResultCode) && string.IsNullOrEmpty(this.AlphaResultCode))
                {
                    return false;
                }

                return string.CompareOrdinal(this.SourceAlphaResultCode, this.AlphaResultCode) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has measuring unit change.
        /// </summary>
        /// <value><c>true</c> if this instance has measuring unit change; otherwise, <c>false</c>.</value>
        public bool HasMeasuringUnitChange
        {
            get
            {
                if (string.IsNullOrEmpty(this.SourceMeasuringUnit) && string.IsNullOrEmpty(this.MeasuringUnit))
                {
                    return false;
                }

                return string.CompareOrdinal(this.SourceMeasuringUnit, this.MeasuringUnit) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has reference range change.
        /// </summary>
        /// <value><c>true</c> if this instance has reference range change; otherwise, <c>false</c>.</value>
        public bool HasReferenceRangeChange
        {
            get
            {
                if (string.IsNullOrEmpty(this.SourceReferenceRange) && string.IsNullOrEmpty(this.ReferenceRange))
                {
                    return false;
                }

                return string.CompareOrdinal(this.SourceReferenceRange, this.ReferenceRange) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has delta change.
        /// </summary>
        /// <value><c>true</c> if this instance has delta change; otherwise, <c>false</c>.</value>
        public bool HasDeltaChange => this.SourceDeltaCheckId != this.DeltaCheckId;

        /// <summary>
        /// Gets a value indicating whether this <see cref="ResultStandardDTO"/> has result.
        /// </summary>
        /// <value><c>true</c> if has result; otherwise, <c>false</c>.</value>
        public bool HasResult => !string.IsNullOrEmpty(this.Result);
    }
}
