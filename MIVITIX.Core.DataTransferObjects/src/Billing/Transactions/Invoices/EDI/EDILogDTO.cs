/*
 * Records one generated EDI file: its name, bill type, claim count and the invoice ids it holds.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI
{
    public class EDILogDTO : LISDTO
    {
        public string FileName { get; set; }
        public string BillType { get; set; }
        public int ClaimQuantity { get; set; }
        public IList<int> Invoices { get; set; }
    }
}
