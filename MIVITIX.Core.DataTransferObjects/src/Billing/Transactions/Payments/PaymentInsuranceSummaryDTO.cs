/*
 * Flat row linking an invoice, a payment identifier, a charge and a payment charge to the
 * Deductible, CoPay and CoIns amounts of one transaction type. It has no amount for other
 * responsibility.
 */
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    public class PaymentInsuranceSummaryDTO : LISDTO
    {
        public int InvoiceId { get; set; }

        public string PaymentIdentifier { get; set; }

        public int ChargeId { get; set; }

        public int PaymentChargeId { get; set; }

        public decimal Deductible { get; set; }

        public decimal CoPay { get; set; }

        public decimal CoIns { get; set; }

        public BillingTransactionType TransactionType { get; set; }
    }
}
