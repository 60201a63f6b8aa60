/*
 * An invoice row for volume reports that derives Month and Year strings from Date and picks a
 * display name for the billed party through PayerFormatted.
 */
using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume
{
    public class InvoiceVolumeDTO : LISDTO
    {
        public string BillType { get; set; }
        public string Payer { get; set; }
        public string Patient { get; set; }
        public string Client { get; set; }
        public BillingType BillTo { get; set; }
        public decimal Amount { get; set; }
        public string Code { get; set; }
        public DateTime Date { get; set; }
        public BillingInvoiceStatus Status { get; set; }

        public int NumberOfInvoices { get; set; }

        /// <summary>
        /// "MMMM" gives the full month name in the current culture, such as "March", and "yyyy"
        /// gives a four-digit year.
        /// </summary>
        public string Month => Date.ToString("MMMM");
        public string Year => Date.ToString("yyyy");

        /// <summary>
        /// Facility shows Client and Patient shows Patient; every other BillTo value falls through
        /// to Payer.
        /// </summary>
        public string PayerFormatted =>
            BillTo == BillingType.Facility
                ? Client
                : BillTo == BillingType.Patient
                    ? Patient
                    : Payer;
    }
}
