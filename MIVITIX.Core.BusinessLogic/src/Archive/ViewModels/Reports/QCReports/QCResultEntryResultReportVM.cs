/*
 * Pairs one QC control with its result rows. Results starts as null, so assign a list before
 * adding to it or enumerating it.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.QCReports
{
    [Obsolete("This wont be used anymore.")]
    public class QCResultEntryResultReportVM
    {
        public List<QCResultReportVM> Results { get; set; }
        public QCControlReportVM QCControl { get; set; }
    }
}
