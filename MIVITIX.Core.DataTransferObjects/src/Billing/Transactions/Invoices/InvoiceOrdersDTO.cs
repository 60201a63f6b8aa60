/*
 * Ties an invoice's id and code to the list of order ids it covers.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class InvoiceOrdersDTO
    {
        public int InvoiceId { get; set; }
        public string Code { get; set; }
        public IList<int> Orders { get; set; }
    }
}
