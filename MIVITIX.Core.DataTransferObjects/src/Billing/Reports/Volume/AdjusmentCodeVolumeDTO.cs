/*
 * A flat volume-report row carrying AdjusmentCode with bill type, payer, paid and billed amounts,
 * payment and invoice codes, a date and a payment count, with no computed members.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume
{
    public class AdjusmentCodeVolumeDTO : LISDTO
    {
        public string BillType { get; set; }
        public string Payer { get; set; }
        public decimal AmountPaid { get; set; }
        public decimal AmountBilled { get; set; }
        public string PaymentCode { get; set; }
        public DateTime Date { get; set; }
        public int NumberOfPayment { get; set; }
        public string InvoiceCode { get; set; }
        public string AdjusmentCode { get; set; }
    }
}
