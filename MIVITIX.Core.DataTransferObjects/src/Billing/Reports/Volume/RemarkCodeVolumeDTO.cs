/*
 * A row of a remark code volume report holding bill type, payer, billed and paid amounts, payment
 * and remark codes, invoice code, date and payment count.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume
{
    public class RemarkCodeVolumeDTO : LISDTO
    {
        public string BillType { get; set; }
        public string Payer { get; set; }
        public decimal AmountPaid { get; set; }
        public decimal AmountBilled { get; set; }
        public string PaymentCode { get; set; }
        public DateTime Date { get; set; }
        public int NumberOfPayment { get; set; }
        public string InvoiceCode { get; set; }
        public string RemarkCode { get; set; }
    }
}
