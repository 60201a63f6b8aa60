/*
 * An invoice billed to a client. ClientId is a non-nullable int, so one client is always named.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices
{
    /*
    * BillingInvoiceClient class
    */
    public class BillingInvoiceClient : BillingInvoice
    {
        public virtual Client Client { get; set; }
        public int ClientId { get; set; }
    }
}
