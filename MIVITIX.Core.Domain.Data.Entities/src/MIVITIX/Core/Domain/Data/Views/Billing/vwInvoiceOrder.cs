/*
 * Pairs an invoice row with an order row through InvoiceId and OrderId, which back the virtual
 * Invoice and Order navigations.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Views.Billing
{
    public class vwInvoiceOrder : LISEntity
    {
        public int InvoiceId { get; set; }
        public virtual vwTransactions Invoice { get; set; }

        public int OrderId { get; set; }
        public virtual Order Order { get; set; }

        public int PatientId { get; set; }
    }
}
