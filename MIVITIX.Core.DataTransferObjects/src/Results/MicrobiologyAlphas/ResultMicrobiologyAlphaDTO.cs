/*
 * Read-only view of a microbiology alphanumeric result. Result and Flag come from the single run
 * marked IsTheOne, and the change checks compare them against the Source values.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using System;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas
{
    public class ResultMicrobiologyAlphaDTO : ResultDTO
    {
        public override string ToString()
        {
            return TestCode + " - " + TestName + " => " + Result + " -" + Flag;
        }

        public string ReferenceRange { get; set; }
        public string MeasuringUnit { get; set; }
        public string ClinicalRangeComment { get; set; }
        public string AlphaResultCode { get; set; }
        public string Comments { get; set; }
        public string SourceResult { get; set; }
        public string SourceFlag { get; set; }
        public bool SourceMarkedForReRun { get; set; }
        /// <summary>
        /// Hides the base Result and Flag. With no valid run, both read as empty strings.
        /// </summary>
        public new string Result => ValidRun?.Result ?? String.Empty;
        public new string Flag => ValidRun?.Flag ?? String.Empty;
        /// <summary>
        /// SingleOrDefault throws if more than one run has IsTheOne, and each read scans Runs
        /// again.
        /// </summary>
        public TestRunDTO ValidRun => Runs.SingleOrDefault(x => x.IsTheOne);
        public bool HasResultFlagChange => HasResultChange || HasFlagChange;
        /// <summary>
        /// Ordinal comparisons are case-sensitive, so "H" against "h" counts as a change.
        /// </summary>
        public bool HasFlagChange => String.CompareOrdinal(SourceFlag, Flag) != 0;
        public bool HasResultChange => String.CompareOrdinal(Result, SourceResult) != 0;
        public bool HasResult => !string.IsNullOrEmpty(Result);
    }
}
