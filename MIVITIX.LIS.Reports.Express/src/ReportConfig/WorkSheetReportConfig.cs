/*
 * Carries two id collections, order ids and worksheet ids, with no logic.
 */
using System.Collections.Generic;


namespace MIVITIX.LIS.Reports.Express.ReportConfig
{
    public class WorkSheetReportConfig
    {
        public IEnumerable<int> orderIds { get; set; }
        public IEnumerable<int> worksheetIds { get; set; }
    }
}
