/*
 * A text-only QC result row for a report. Run and Result are strings, unlike the int and float in
 * QCResultNumericViewModel, so they show exactly as set and need parsing before any arithmetic.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.QCReports
{
    [Obsolete("This wont be used anymore.")]
    public class QCResultReportVM
    {
        public string TestName { get; set; }
        public string InstrumentName { get; set; }
        public string QCControlName { get; set; }
        public string LotNumber { get; set; }
        public string Run { get; set; }
        public string Result { get; set; }
        public DateTime? EntryDate { get; set; }
        public string Flag { get; set; }
        public string MeasuringUnit { get; set; }
    }
}
