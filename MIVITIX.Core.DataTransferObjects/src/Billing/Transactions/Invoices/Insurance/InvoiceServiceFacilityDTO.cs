/*
 * Holds an invoice's service facility as a physician id or a lab id, plus a change flag.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance
{
    public class InvoiceServiceFacilityDTO
    {
        public int? ServiceFacilityPhysicianId { get; set; }
        public int? ServiceFacilityLabId { get; set; }
        public bool HasChange { get; set; }
    }
}
