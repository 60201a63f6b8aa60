/*
 * Carries one client's per-diem invoice: the patient per-diem charge rows, an optional start and
 * end date, and a Total that is stored rather than computed from the rows.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class BillingInvoicePerDiemDTO : LISDTO
    {
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public List<PatientPerDiemChargeDTO> PatientPerDiem { get; set; }
        public decimal Total { get; set; }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
