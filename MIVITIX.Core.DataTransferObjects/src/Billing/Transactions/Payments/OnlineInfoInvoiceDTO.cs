/*
 * One invoice inside an online payment: its code, amount and balance, who it is billed to, and the
 * patient or client id and name, either of which may be null.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    using MIVITIX.Core.Shared.Enums;

    public class OnlineInfoInvoiceDTO : LISDTO
    {
        public string Code { get; set; }

        public int? PatientId { get; set; }

        public string PatientName { get; set; }

        public int? ClientId { get; set; }

        public string ClientName { get; set; }

        public decimal Amount { get; set; }

        public decimal Balance { get; set; }

        public BillingType BillTo { get; set; }
    }
}
