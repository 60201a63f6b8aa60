/*
 * Holds a report type name and whether that report is visible.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels
{
    [Obsolete("This wont be used anymore.", false)]
    public class ViewReports
    {
        public string ReportType { get; set; }
        public bool Visible { get; set; }
    }
}
