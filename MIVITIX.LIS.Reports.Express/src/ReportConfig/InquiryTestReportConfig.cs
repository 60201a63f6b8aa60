/*
 * Carries only a collection of test ids, with no logic or defaults.
 */
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.ReportConfig
{
    public class InquiryTestReportConfig
    {
        public IEnumerable<int> TestIds { get; set; }
    }
}
