/*
 * Holds the invoice-level data an EDI claim needs: status, code and optional payer. It also
 * carries the bill type's format, PoS, ISID and IRID values, the optional clearing house with its
 * own ISID and IRID, and the charge ids on the invoice.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Shared.Enums.Transactions;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI
{
    public class InvoiceBaseEdiDTO: LISDTO
    {
        public BillingInvoiceStatus InvoiceStatus { get; set; }
        public string InvoiceCode { get; set; }
        public int? PayerId { get; set; }
        public BillingFormat BillTypeFormat { get; set; }
        public string BillTypePoS { get; set; }
        public string BillTypeISID { get; set; }
        public string BillTypeIRID { get; set; }
        public int? ClearingHouseId { get; set; }
        public string ClearingHouseISID { get; set; }
        public string ClearingHouseIRID { get; set; }
        public IEnumerable<int> ChargeIds { get; set; }
    }
}
