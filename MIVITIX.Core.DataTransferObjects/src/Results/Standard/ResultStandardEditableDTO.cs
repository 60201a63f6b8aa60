using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Standard
{
    using Shared.Enums;

    /// <summary>
    /// Class ResultStandardEditableDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.ResultEditableDTO" />
    public class ResultStandardEditableDTO : ResultEditableDTO
    {
        /// <summary>
        /// Text returned by DeltaCheckText whenever the valid run carries a delta check id.
        /// </summary>
        private const string DELTA = "DELTA";

        /// <summary>
        /// Determines whether [is same result] [the specified result value].
        /// </summary>
        /// <param name="resultValue">The result value.</param>
        /// <returns><c>true</c> if [is same result] [the specified result value]; otherwise, <c>false</c>.</returns>
        public bool IsSameResult(string resultValue)
        {
            // These six types compare by decimal value, so "2.0" equals "2". If either side fails
            // to parse, including an empty value, the result is not the same.
            if (this.ResultType == ResultType.Numeric || this.ResultType == ResultType.Lota ||
                this.ResultType == ResultType.Discrete || this.ResultType == ResultType.Dilution ||
                this.ResultType == ResultType.Calculated || this.ResultType == ResultType.Ratio)
            {
                return decimal.TryParse(resultValue, out var newResult) &&
                       decimal.TryParse(this.SourceResult, out var oResult) && newResult == oResult;
            }

            // Exact ordinal match for all other types; null equals only null.
            return string.CompareOrdinal(resultValue, this.SourceResult) == 0;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Format is "code - name => result -flag", with empty strings standing in for a
            // missing run.
            return this.TestCode + " - " + this.TestName + " => " + this.Result + " -" + this.Flag;
        }

        /// <summary>
        /// Creates the run on first write so the setters never assign through a null ValidRun. The
        /// run is flagged active and chosen.
        /// </summary>
        private void CreateValidRun()
        {
            this.ValidRun = new TestRunDTO
            {
                Active = true,
                IsTheOne = true
            };
        }

        /// <summary>
        /// Gets or sets the valid run.
        /// </summary>
        /// <value>The valid run.</value>
        public TestRunDTO ValidRun { get; set; }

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
        /// Gets or sets the alpha result code.
        /// </summary>
        /// <value>The alpha result code.</value>
        public string AlphaResultCode { get; set; }

        /// <summary>
        /// Gets or sets the source valid run.
        /// </summary>
        /// <value>The source valid run.</value>
        public TestRunDTO SourceValidRun { get; set; }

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
        /// Gets or sets the source comment.
        /// </summary>
        /// <value>The source comment.</value>
        public string SourceComment { get; set; }

        /// <summary>
        /// Gets or sets the source flag.
        /// </summary>
        /// <value>The source flag.</value>
        public string SourceFlag { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [source marked for re run].
        /// </summary>
        /// <value><c>true</c> if [source marked for re run]; otherwise, <c>false</c>.</value>
        public bool SourceMarkedForReRun { get; set; }

        /// <summary>
        /// Gets or sets the source document ids.
        /// </summary>
        /// <value>The source document ids.</value>
        public IEnumerable<int> SourceDocumentIds { get; set; }

        /// <summary>
        ///     Gets or sets the current symbol
        /// </summary>
        /// <value>The symbol.</value>
        public string Symbol
        {
            get => this.ValidRun?.Symbol ?? string.Empty;
            set
            {
                // Without this, setting a value before any run exists would throw a
                // NullReferenceException.
                if (this.ValidRun == null)
                {
                    this.CreateValidRun();
                }

                this.ValidRun.Symbol = value;
            }
        }

        /// <summary>
        ///     Gets or sets the current result
        /// </summary>
        /// <value>The result.</value>
        public string Result
        {
            get => this.ValidRun?.Result ?? string.Empty;
            set
            {
                if (this.ValidRun == null)
                {
                    this.CreateValidRun();
                }

                this.ValidRun.Result = value;
            }
        }

        /// <summary>
        /// Gets or sets the special result.
        /// </summary>
        /// <value>The special result.</value>
        public string SpecialResult
        {
            get => this.ValidRun?.SpecialResult ?? string.Empty;
            set
            {
                if (this.ValidRun == null)
                {
                    this.CreateValidRun();
                }

                this.ValidRun.SpecialResult = value;
            }
        }

        /// <summary>
        ///     Gets or sets the current flag
        /// </summary>
        /// <value>The flag.</value>
        public string Flag
        {
            get => this.ValidRun?.Flag ?? string.Empty;
            set
            {
                if (this.ValidRun == null)
                {
                    this.CreateValidRun();
                }

                this.ValidRun.Flag = value;
            }
        }

        /// <summary>
        ///     Gets or sets the cut off
        /// </summary>
        /// <value>The cut off.</value>
        public string CutOff
        {
            get => this.ValidRun?.Cutoff ?? string.Empty;
            set
            {
                if (this.ValidRun == null)
                {
                    this.CreateValidRun();
                }

                this.ValidRun.Cutoff = value;
            }
        }

        /// <summary>
        ///     Gets or sets the report as
        /// </summary>
        /// <value>The report as.</value>
        public string ReportAs
        {
            get => this.ValidRun?.ReportAs ?? string.Empty;
            set
            {
                if (this.ValidRun == null)
                {
                    this.CreateValidRun();
                }

                this.ValidRun.ReportAs = value;
            }
        }

        /// <summary>
        /// Gets or sets the delta check identifier.
        /// </summary>
        /// <value>The delta check identifier.</value>
        public int? DeltaCheckId
        {
            get => this.ValidRun?.DeltaCheckId;
            set
            {
                if (this.ValidRun == null)
                {
                    this.CreateValidRun();
                }

                this.ValidRun.DeltaCheckId = value;
            }
        }

        /// <summary>
        /// Gets the result scale.
        /// </summary>
        /// <value>The result scale.</value>
        public int ResultScale => this.Test?.ResultScale ?? 9;

        /// <summary>
        /// Gets the decimal result.
        /// </summary>
        /// <value>The decimal result.</value>
        public decimal? DecimalResult
        {
            get
            {
                // Returns null for an empty or unparseable result; parsing uses the current
                // culture.
                if (!decimal.TryParse(this.Result, out var dl))
                {
                    return null;
                }

                return dl;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has changes.
        /// </summary>
        /// <value><c>true</c> if this instance has changes; otherwise, <c>false</c>.</value>
        public override bool HasChanges => base.HasChanges || this.HasResultChange || this.HasSymbolChange || this.HasFlagChange;

        /// <summary>
        /// Gets a value indicating whether this instance has result change.
        /// </summary>
        /// <value><c>true</c> if this instance has result change; otherwise, <c>false</c>.</value>
        public bool HasResultSymbolFlagChange => this.HasResultChange || this.HasSymbolChange || this.HasFlagChange;

        /// <summary>
        /// Gets a value indicating whether this instance has flag change.
        /// </summary>
        /// <value><c>true</c> if this instance has flag change; otherwise, <c>false</c>.</value>
        public bool HasFlagChange
        {
            get
            {
                // Null and empty on both sides count as no change; any other difference is
                // compared ordinally.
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
                // Both sides empty is never a change. This check has to come first, since an empty
                // value fails to parse in the numeric branch.
                if (string.IsNullOrEmpty(this.SourceResult) && string.IsNullOrEmpty(this.Result))
                {
                    return false;
                }

                if (this.ResultType == ResultType.Numeric || this.ResultType == ResultType.Lota ||
                    this.ResultType == ResultType.Discrete || this.ResultType == ResultType.Dilution ||
                    this.ResultType == ResultType.Calculated || this.ResultType == ResultType.Ratio)
                {
                    // The change is cleared only when both sides parse to equal decimals; "3.10"
                    // against "3.1" is unchanged. Anything that fails to parse counts as a change.
                    if (this.DecimalResult.HasValue && decimal.TryParse(this.SourceResult, out var dl) &&
                        dl == this.DecimalResult)
                    {
                        return false;
                    }

                    return true;
                }

                // Exact ordinal comparison for text result types.
                return string.CompareOrdinal(this.Result, this.SourceResult) != 0;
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
        /// Gets the delta check text.
        /// </summary>
        /// <value>The delta check text.</value>
        public string DeltaCheckText
        {
            // Shows the constant only when a delta check id is present; otherwise it is an empty
            // string.
            get { return !this.DeltaCheckId.HasValue ? string.Empty : ResultStandardEditableDTO.DELTA; }
        }
    }
}
