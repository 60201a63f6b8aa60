/*
 * Selects what a sales commission report covers: the commission id, the client ids, an optional
 * date range and a switch for all transactions.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission
{
    public class SalesComissionReportConfigDTO : LISDTO
    {
        public int SalesComissionId { get; set; }
        public int[] clientids { get; set; }
        public DateTime? StarDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool AllTransactions { get; set; }
    }
}
