/*
 * A row of a payment volume report with payer, patient and client names, amounts and invoice data;
 * the computed members turn these into display text.
 */
using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume
{
    public class PaymentVolumeDTO: LISDTO
    {
        public string BillType { get; set; }
        public string Payer { get; set; }
        public string Patient { get; set; }
        public string Client { get; set; }
        public BillingType BillTo { get; set; }
        public decimal AmountPaid { get; set; }
        public decimal AmountBilled { get; set; }
        public string Code { get; set; }
        public DateTime? Date { get; set; }
        public int NumberOfPayment { get; set; }
        public string InvoiceCode { get; set; }
        public DateTime? InvoiceDate { get; set; }

        /// <summary>
        /// Gives the full month name in the current culture and, below, a four-digit year from
        /// InvoiceDate; both are null when InvoiceDate is null.
        /// </summary>
        public string Month => InvoiceDate?.ToString("MMMM");
        public string Year => InvoiceDate?.ToString("yyyy");
        /// <summary>
        /// Picks the name that matches BillTo: Client for client billing, Patient for patient
        /// billing, and Payer for any other value.
        /// </summary>
        public string PayerFormatted => BillTo switch
        {
            BillingType.Client => Client,
            BillingType.Patient => Patient,
            _ => Payer
        };

        public PaymentMethod? PaymentMethod { get; set; }
    }
}
