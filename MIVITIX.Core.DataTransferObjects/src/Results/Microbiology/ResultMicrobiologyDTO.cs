/*
 * Microbiology result whose shown values come from the single run in Runs marked IsTheOne, set
 * against Source* values held alongside. Result, Symbol, Flag, CutOff and ReportAs read that run
 * and fall back to empty strings when it is absent or the value is null. The change flags compare
 * those strings ordinally with their Source counterparts.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    public class ResultMicrobiologyDTO : ResultDTO
    {
        public string ReferenceRange { get; set; }

        public string MeasuringUnit { get; set; }

        public string ClinicalRangeComment { get; set; }

        public int ResultScale { get; set; }

        public string SourceSymbol { get; set; }

        public string SourceResult { get; set; }

        public string SourceComment { get; set; }

        public string SourceFlag { get; set; }

        public bool SourceMarkedForReRun { get; set; }

        public IEnumerable<int> SourceDocumentIds { get; set; }

        public bool SourceReleased { get; set; }

        public string Result => ValidRun?.Result ?? string.Empty;

        public string Symbol => ValidRun?.Symbol ?? string.Empty;

        public string Flag => ValidRun?.Flag ?? string.Empty;

        public string CutOff => ValidRun?.Cutoff ?? string.Empty;

        public string ReportAs => ValidRun?.ReportAs ?? string.Empty;

        /// <summary>
        /// Parses with the current culture; an empty Result, as when no valid run exists, gives
        /// null.
        /// </summary>
        public decimal? DecimalResult => decimal.TryParse(Result, out var result) ? result : null;

        /// <summary>
        /// SingleOrDefault returns null when no run is marked and throws InvalidOperationException
        /// when more than one is, so at most one run may carry IsTheOne.
        /// </summary>
        public TestRunDTO ValidRun => Runs.SingleOrDefault(x => x.IsTheOne);

        public bool HasChanges => HasResultChange || HasSymbolChange || HasFlagChange;

        public bool HasResultSymbolFlagChange => HasResultChange || HasSymbolChange || HasFlagChange;

        /// <summary>
        /// Because Flag falls back to "", a null SourceFlag with no valid run still counts as a
        /// change, since ordinal compare of null and "" is nonzero.
        /// </summary>
        public bool HasFlagChange => (string.CompareOrdinal(SourceFlag, Flag) != 0);

        public bool HasResultChange => (string.CompareOrdinal(Result, SourceResult) != 0);

        public bool HasSymbolChange => (string.CompareOrdinal(Symbol, SourceSymbol) != 0);

        public string Comments { get; set; }
    }
}
