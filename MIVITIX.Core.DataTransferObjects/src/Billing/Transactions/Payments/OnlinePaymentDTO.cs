/*
 * Holds one online payment with its card details and the invoices it covers. The computed
 * properties summarise that invoice list, so Invoices must be non-null before any of them is read.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using MIVITIX.Core.Shared.Enums.Transactions.Payments;

    public class OnlinePaymentDTO : LISDTO
    {
        public decimal Amount { get; set; }
        public string Code { get; set; }
        public DateTime Date { get; set; }
        public string Phone { get; set; }
        public string ConfirmationEmail { get; set; }
        public BillingOnlinePaymentStatus Status { get; set; }

        public OnlineCreditCardDTO InfoCreditCard { get; set; }
        public IEnumerable<OnlineInfoInvoiceDTO> Invoices { get; set; }

        /// <summary>
        /// Puts the invoice count in parentheses and then the codes joined with "; ", so codes A
        /// and B give "(2) A; B".
        /// </summary>
        public string InvoicesDisplayText => $"({this.Invoices.Count()}) " + string.Join("; ", this.Invoices.Select(x => x.Code));
        public decimal TotalAmountInvoices => this.Invoices.Sum(x => x.Amount);
        public decimal TotalBalanceInvoices => this.Invoices.Sum(x => x.Balance);

        public string Payer
        {
            get
            {
                // First throws when Invoices is empty. Only the first invoice decides the label,
                // and any BillTo other than Client is shown as a patient.
                var invoice = this.Invoices.First();
                if (invoice.BillTo != Shared.Enums.BillingType.Client)
                    return $"Patient: {invoice.PatientName}";

                return $"Client: {invoice.ClientName}";
            }
        }
    }
}
