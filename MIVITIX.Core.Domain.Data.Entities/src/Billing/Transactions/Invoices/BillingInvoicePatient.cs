/*
 * An invoice billed to a patient. It adds the required patient link, a patient-responsibility
 * flag, and the level and sending status of collection letters.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices
{
    /*
     * BillingInvoicePatient
     */
    public class BillingInvoicePatient : BillingInvoice
    {
        public virtual Patient Patient { get; set; }
        public int PatientId { get; set; }
        public bool PatientResponsability { get; set; }
        public BillingCollectionLetterLevel CollectionLetterLevel { get; set; }
        public BillingSendingStatus CollectionLetterSendingStatus { get; set; }
    }
}
