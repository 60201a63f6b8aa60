/*
 * Invoice transaction carrying its status and the ids of the orders it covers.
 */
using MIVITIX.Core.Shared.Enums.Transactions;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class InvoiceDTO : TransactionDTO
    {
        public BillingInvoiceStatus Status { get; set; }
        public IEnumerable<int> Orders { get; set; }
    }
}
