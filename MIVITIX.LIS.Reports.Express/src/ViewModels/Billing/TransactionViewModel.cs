/*
 * Holds one invoice transaction line, tied to its invoice through InvoiceId. Date is kept as
 * preformatted text, while AmountValue stays a Decimal so it can still be used in arithmetic.
 */
using MIVITIX.LIS.Reports.Express.ViewModels.Base;
using System;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Billing
{
    public class TransactionViewModel
    {
        public TransactionViewModel() { }
        public int InvoiceId { get; set; }
        public String Date { get; set; }
        public String TransactionType { get; set; }
        public String Code { get; set; }
        public Decimal AmountValue { get; set; }
        public String Comment { get; set; }
        public String Description { get; set; }
    }
}
