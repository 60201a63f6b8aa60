/*
 * Editable form of a microbiology alphanumeric result. Symbol, Result, SpecialResult, Flag,
 * CutOff, ReportAs and DeltaCheckId all read from and write to ValidRun. The first setter creates
 * ValidRun as an active run marked IsTheOne. The Source properties hold the values as loaded, and
 * the change checks compare the current run against them to feed HasChanges.
 */
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas
{
    public class ResultMicrobiologyAlphaEditableDTO : ResultEditableDTO
    {
        /// <summary>
        /// Text that DeltaCheckText shows when a delta check is attached.
        /// </summary>
        private const string DELTA = "DELTA";

        /// <summary>
        /// Exact ordinal match, so "5" and "5.0" differ and null equals only null.
        /// </summary>
        public bool IsSameResult(string resultValue)
        {
            return String.CompareOrdinal(resultValue, SourceResult) == 0;
        }
        public override string ToString()
        {
            return TestCode + " - " + TestName + " => " + Result + " -" + Flag;
        }
        /// <summary>
        /// Replaces ValidRun with a new run. Only the setters call it, and only when ValidRun is
        /// null, so a run already loaded is kept.
        /// </summary>
        private void CreateValidRun()
        {
            ValidRun = new TestRunDTO() { Active = true, IsTheOne = true };
        }
        public TestRunDTO ValidRun { get; set; }
        public string ReferenceRange { get; set; }
        public string MeasuringUnit { get; set; }
        public string ClinicalRangeComment { get; set; }
        public bool AllowCriticalAdditionalInfo { get; set; }
        public string AlphaResultCode { get; set; }

        //Source Values
        public TestRunDTO SourceValidRun { get; set; }
        public string SourceSymbol { get; set; }
        public string SourceResult { get; set; }
        public string SourceComment { get; set; }
        public string SourceFlag { get; set; }
        public bool SourceMarkedForReRun { get; set; }
        public IEnumerable<int> SourceDocumentIds { get; set; }

        /// <summary>
        /// Getters never create a run. With none, they return an empty string, and DeltaCheckId
        /// returns null.
        /// </summary>
        public string Symbol
        {
            get { return ValidRun?.Symbol ?? String.Empty; }
            set
            {
                if (ValidRun == null) CreateValidRun();

                ValidRun.Symbol = value;
            }
        }
        public string Result
        {
            get { return ValidRun?.Result ?? String.Empty; }
            set
            {
                if (ValidRun == null) CreateValidRun();

                ValidRun.Result = value;
            }
        }
        public string SpecialResult
        {
            get { return ValidRun?.SpecialResult ?? String.Empty; }
            set
            {
                if (ValidRun == null) CreateValidRun();

                ValidRun.SpecialResult = value;
            }
        }
        public string Flag
        {
            get { return ValidRun?.Flag ?? String.Empty; }
            set
            {
                if (ValidRun == null) CreateValidRun();

                ValidRun.Flag = value;
            }
        }
        public string CutOff
        {
            get { return ValidRun?.Cutoff ?? String.Empty; }
            set
            {
                if (ValidRun == null) CreateValidRun();

                ValidRun.Cutoff = value;
            }
        }
        public string ReportAs
        {
            get { return ValidRun?.ReportAs ?? String.Empty; }
            set
            {
                if (ValidRun == null) CreateValidRun();

                ValidRun.ReportAs = value;
            }
        }
        public int? DeltaCheckId
        {
            get { return ValidRun?.DeltaCheckId; }
            set
            {
                // Even assigning null creates a run.
                if (ValidRun == null) CreateValidRun();

                ValidRun.DeltaCheckId = value;
            }
        }
        /// <summary>
        /// Falls back to nine decimals when Test?.ResultScale yields null.
        /// </summary>
        public int ResultScale => Test?.ResultScale ?? 9;
        public decimal? DecimalResult
        {
            get
            {
                // Parses Result with the current culture and returns null when it is empty or
                // non-numeric.
                if (!Decimal.TryParse(Result, out var result))
                    return null;

                return result;
            }
        }
        /// <summary>
        /// Adds the result, symbol and flag checks to whatever the base reports.
        /// </summary>
        public override bool HasChanges => base.HasChanges || HasResultChange || HasSymbolChange || HasFlagChange;
        public bool HasResultSymbolFlagChange => HasResultChange || HasSymbolChange || HasFlagChange;
        public bool HasFlagChange
        {
            get
            {
                // Null and empty count as the same, so SourceFlag null with Flag empty is no
                // change. Otherwise an ordinal, case-sensitive compare decides.
                if (String.IsNullOrEmpty(SourceFlag) && String.IsNullOrEmpty(Flag)) return false;
                return String.CompareOrdinal(SourceFlag, Flag) != 0;
            }
        }
        public bool HasResultChange
        {
            get
            {
                if (String.IsNullOrEmpty(SourceResult) && String.IsNullOrEmpty(Result)) return false;

                // For example, SourceResult "5" and Result "5.0" count as a change, since the
                // texts differ even though the numbers match.
                return String.CompareOrdinal(Result, SourceResult) != 0;
            }
        }
        public bool HasSymbolChange
        {
            get
            {
                if (String.IsNullOrEmpty(SourceSymbol) && String.IsNullOrEmpty(Symbol)) return false;
                return String.CompareOrdinal(Symbol, SourceSymbol) != 0;
            }
        }
        public string DeltaCheckText
        {
            get
            {
                // Reads DeltaCheckId, which is null when there is no valid run, so the text is
                // empty then.
                if (!DeltaCheckId.HasValue)
                {
                    return string.Empty;
                }
                return DELTA;
            }
        }
    }
}
