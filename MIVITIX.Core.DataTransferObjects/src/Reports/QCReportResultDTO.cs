/*
 * Holds one quality-control run result with its test, instrument, control, lot and statistics.
 * Display values are derived on each read from the raw stored fields.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports
{
    public class QCReportResultDTO : LISDTO
    {
        public string TestName { get; set; }
        public string InstrumentName { get; set; }
        public string ControlName { get; set; }
        public string LotNumber { get; set; }
        public float AssignedMean { get; set; }
        public float CalculatedMean { get; set; }
        public float StandardDeviation { get; set; }
        public int NTimesSD { get; set; }
        public float MinValue { get; set; }
        public float MaxValue { get; set; }
        public int Run { get; set; }
        public string ResultDb { get; set; }
        /// <summary>
        /// Parses the stored text with the current culture. Null or unparseable text yields 0, so a
        /// stored "0" and text that cannot be parsed both read as 0.
        /// </summary>
        public float Result => float.TryParse(this.ResultDb, out float resFloat) ? resFloat : 0;
        public DateTime EntryDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public ResultFlagAlpha FlagDb { get; set; }
        /// <summary>
        /// Returns the upper-cased name of the FlagDb enum member. A value with no named member
        /// gives null instead of throwing.
        /// </summary>
        public string Flag => Enum.GetName(typeof(ResultFlagAlpha), this.FlagDb)?.ToUpperInvariant();
        public string Unit { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string DefaultResult { get; set; }
        /// <summary>
        /// The pattern gives month/day/year, then a 24-hour HH:mm, then the current culture's AM/PM
        /// designator.
        /// </summary>
        public string EntryDateFormatted => this.EntryDate.ToString("MM/dd/yyyy HH:mm tt");
    }
}
