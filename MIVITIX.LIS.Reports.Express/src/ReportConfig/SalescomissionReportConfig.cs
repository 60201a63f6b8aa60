/*
 * Holds one SalesComissionId, an array of client ids, a nullable date range and one flag, with no
 * logic.
 */
using System;


namespace MIVITIX.LIS.Reports.Express.ReportConfig
{
    public class SalescomissionReportConfig
    {
        public int SalesComissionId { get; set; }
        public int[] clientids { get; set; }
        public DateTime? StarDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool AllTransactions { get; set; }
    }
}
