/*
 * Plain settings object: a collection of ids, two flags and a nullable date range, with no
 * validation.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ReportConfig
{
    public class PickerClientReportConfig
    {
        public IEnumerable<int> Ids { get; set; }
        public bool AllTransactions { get; set; }
        public DateTime? StarDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool OpenBalance { get; set; }
    }
}
