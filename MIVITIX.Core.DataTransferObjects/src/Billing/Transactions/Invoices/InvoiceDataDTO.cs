/*
 * Places one charge on one invoice at a position, with price and units but no stored total.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class InvoiceDataDTO : LISDTO
    {
        public int InvoiceId { get; set; }
        public int ChargeId { get; set; }
        public int Position { get; set; }
        public decimal Price { get; set; }
        public int Units { get; set; }
    }
}
