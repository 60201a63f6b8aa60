/*
 * Describes a lock that one user holds on an invoice: who holds it, when it was taken and
 * released, and the invoice's code, order, client, patient, payer, statuses and balance. Two
 * computed properties build display text from those fields.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions
{
    using global::System;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.Transactions;

    public class LockedInvoiceDTO : LISDTO
    {
        public int InvoiceId { get; set; }

        public int UserId { get; set; }

        public int OrderId { get; set; }

        public DateTime Date { get; set; }

        public DateTime LockTime { get; set; }

        public DateTime ReleaseTime { get; set; }

        public string Username { get; set; }

        public string InvoiceCode { get; set; }

        public string ClientName { get; set; }

        public string PatientLastName { get; set; }

        public string PatientFirstName { get; set; }

        public DateTime? PatientBirthdate { get; set; }

        public string BillType { get; set; }

        public string Payer { get; set; }

        public string OrderCode { get; set; }

        public BillingInvoiceStatus? InvoiceStatus { get; set; }

        public BillingSendingStatus? InvoiceSendingStatus { get; set; }

        public decimal? Balance { get; set; }

        /// <summary>
        /// For example, code X1 with last name L and first name F gives "Invoice Code: X1, Patient:
        /// L, F"; a null part becomes empty text.
        /// </summary>
        public string Entry => "Invoice Code: " + this.InvoiceCode + ", Patient: " + this.PatientLastName + ", " + this.PatientFirstName;

        public BillingType BillTo { get; set; }

        /// <summary>
        /// Picks the party the invoice is billed to: the Payer name, the ClientName, or the patient
        /// as "Last, First". Any other BillTo value gives an empty string.
        /// </summary>
        public string PayerInfo
        {
            get
            {
                switch (this.BillTo)
                {
                    case BillingType.Payer:
                        return this.Payer;
                    case BillingType.Client:
                        return this.ClientName;
                    case BillingType.Patient:
                        return this.PatientLastName + ", " + this.PatientFirstName;
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
