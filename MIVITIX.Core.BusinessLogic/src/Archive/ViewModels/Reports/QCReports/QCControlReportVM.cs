/*
 * An obsolete record without logic that describes one QC control for a report: its code, name and
 * level, plus its instruments, tests and lots, each held as a single string.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.QCReports
{
    [Obsolete("This wont be used anymore.")]
    public class QCControlReportVM
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Level { get; set; }
        public string Interface { get; set; }
        public string Instruments { get; set; }
        public string Tests { get; set; }
        public string QCLots { get; set; }
    }
}
