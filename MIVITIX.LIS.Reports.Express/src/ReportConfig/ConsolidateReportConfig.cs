/*
 * Plain data holder with no logic: a parent client id, its child client ids, an optional nullable
 * date range and two flags.
 */
using System;
using System.Collections.Generic;


namespace MIVITIX.LIS.Reports.Express.ReportConfig
{
    public class ConsolidateReportConfig
    {
        public int ParentClientId { get; set; }
        public IEnumerable<int> ChildclientIds { get; set; }
        public DateTime? StarDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool AllTransactions { get; set; }
        public bool OpenBalance { get; set; }
    }
}
