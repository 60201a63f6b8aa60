/*
 * Pairs a charge id with an amount for one recorded or pending payment or adjustment line. The
 * two-argument constructor leaves PaymentChargeId at 0.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    public class PaymentInsuranceTransactionChargesDTo : LISDTO
    {
        public PaymentInsuranceTransactionChargesDTo()
        {
        }

        public PaymentInsuranceTransactionChargesDTo(int chargeId, decimal amount)
        {
            ChargeId = chargeId;
            Amount = amount;
        }

        public int ChargeId { get; set; }

        public decimal Amount { get; set; }

        public int PaymentChargeId { get; set; }
    }
}
