/*
 * Carries one order's id, its patient id and optional collection date for quick edits.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance
{
    public class QuickEditOrderDTO
    {
        public int PatientId { get; set; }
        public int OrderId { get; set; }
        public DateTime? OrderCollectionDate { get; set; }
    }
}
