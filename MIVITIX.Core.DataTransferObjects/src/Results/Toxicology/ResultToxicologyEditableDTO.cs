namespace MIVITIX.Core.DataTransferObjects.Results.Toxicology
{
    using Shared.Enums;

    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// Class ResultToxicologyEditableDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.ResultEditableDTO" />
    public class ResultToxicologyEditableDTO : ResultEditableDTO
    {
        /// <summary>
        /// Text returned by DeltaCheckText whenever the valid run carries a delta check id; the
        /// id's value itself is never shown.
        /// </summary>
        private const string DELTA = "DELTA";

        /// <summary>
        /// Determines whether [is same result] [the specified result value].
        /// </summary>
        /// <param name="resultValue">The result value.</param>
        /// <returns><c>true</c> if [is same result] [the specified result value]; otherwise, <c>false</c>.</returns>
        public bool IsSameResult(string resultValue)
        {
            // Numeric results compare by parsed value, so "5.0" and "5" count as the same result.
            // If either side fails to parse, the result is treated as different, including when
            // both sides are empty.
            if (this.ResultType == ResultType.Numeric)
            {
                return decimal.TryParse(resultValue, out var newResult) &&
                       decimal.TryParse(this.SourceResult, out var originalResult) &&
                       newResult == originalResult;
            }

            // Non-numeric results need an exact ordinal match, so case and surrounding whitespace
            // count. Null matches only null, not an empty string.
            return string.CompareOrdinal(resultValue, this.SourceResult) == 0;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return this.TestCode + " - " + this.TestName + " => " + this.Result + " -" + this.Flag;
        }

        /// <summary>
        /// Creates the run lazily so that setting any result field on a DTO with no run still
        /// works. The new run is marked active and as the chosen run.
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
        /// Gets or sets a value indicating whether [allow critical additional information].
        /// </summary>
        /// <value><c>true</c> if [allow critical additional information]; otherwise, <c>false</c>.</value>
        public bool AllowCriticalAdditionalInfo { get; set; }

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
        /// Gets or sets the source symbol.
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
        /// Gets or sets the symbol.
        /// </summary>
        /// <value>The symbol.</value>
        public string Symbol
        {
            // Reads fall back to an empty string when no run exists, so getters never return null
            // because of a missing run.
            get => this.ValidRun?.Symbol ?? string.Empty;
            set
            {
                // Writes create the valid run on demand. Without this, the assignment below would
                // throw when ValidRun is null.
                if (this.ValidRun == null)
                {
                    this.CreateValidRun();
                }

                this.ValidRun.Symbol = value;
            }
        }

        /// <summary>
        /// Gets or sets the result.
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
        /// Gets or sets the flag.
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
        /// Gets or sets the cut off.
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
        /// Gets or sets the report as.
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
                // Returns null for an empty or non-numeric result rather than throwing. Parsing
                // uses the current culture.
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
        public override bool HasChanges => base.HasChanges || this.HasResultChange || this.HasFlagChange;

        /// <summary>
        /// Gets a value indicating whether this instance has result change.
        /// </summary>
        /// <value><c>true</c> if this instance has result change; otherwise, <c>false</c>.</value>
        public bool HasResultSymbolFlagChange => this.HasResultChange || this.HasFlagChange;

        /// <summary>
        /// Gets a value indicating whether this instance has flag change.
        /// </summary>
        /// <value><c>true</c> if this instance has flag change; otherwise, <c>false</c>.</value>
        public bool HasFlagChange
        {
            get
            {
                // Null and empty are treated as equal here, so clearing an unset flag is not
                // reported as a change.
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
                // A result that is null or empty on both sides is never a change, whatever the
                // result type.
                if (string.IsNullOrEmpty(this.SourceResult) && string.IsNullOrEmpty(this.Result))
                {
                    return false;
                }

                // For numeric results, "1.50" against "1.5" is not a change. A non-numeric value
                // on either side always counts as a change, even "abc" against "abc".
                if (this.ResultType == ResultType.Numeric)
                {
                    if (this.DecimalResult.HasValue &&
                        decimal.TryParse(this.SourceResult, out var dl) &&
                        dl == this.DecimalResult)
                    {
                        return false;
                    }

                    return true;
                }

                // Here null and an empty string differ, but the check above has already caught the
                // case where both are empty.
                return string.CompareOrdinal(this.Result, this.SourceResult) != 0;
            }
        }

        /// <summary>
        /// Gets the delta check text.
        /// </summary>
        /// <value>The delta check text.</value>
        public string DeltaCheckText =>
            !this.DeltaCheckId.HasValue
                ? string.Empty
                : ResultToxicologyEditableDTO.DELTA;

        /// <summary>
        /// Gets or sets the rx verification.
        /// </summary>
        /// <value>The rx verification.</value>
        public ToxicologyRxVerification RxVerification { get; set; }

        /// <summary>
        /// Gets or sets the order medications.
        /// </summary>
        /// <value>The order medications.</value>
        public List<int> OrderMedications { get; set; }

        /// <summary>
        /// Gets or sets the medications.
        /// </summary>
        /// <value>The medications.</value>
        public List<int> Medications { get; set; }
    }
}
