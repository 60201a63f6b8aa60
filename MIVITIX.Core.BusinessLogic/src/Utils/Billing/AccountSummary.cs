/*
 * Holds an account's billing totals and derives its balance and net paid amount from them.
 */
namespace MIVITIX.Core.BusinessLogic.Utils.Billing
{
    public class AccountSummary
    {
        public decimal PaidAmount { get; set; }
        public decimal AdjustedAmount { get; set; }
        public decimal RefundedAmount { get; set; }
        public decimal CreditedAmount { get; set; }
        public decimal BilledAmount { get; set; }
        public decimal CreditOverpaidAmount { get; set; }
        public int? PatientId { get; set; }
        public int? ClientId { get; set; }
        public decimal Balance
        {
            get
            {
                var result = VirtualBalance;
                // Never negative: billed 100 with paid 120 gives a VirtualBalance of -20 but a
                // Balance of 0.
                return result >= 0 ? result: 0;
            }
        }

        public decimal VirtualBalance
        {
            get
            {
                // Billed, refunded and overpaid-credit amounts raise what is owed; payments,
                // adjustments and credits lower it.
                return BilledAmount + RefundedAmount + CreditOverpaidAmount - PaidAmount - AdjustedAmount - CreditedAmount;
            }
        }

        public decimal SolidPaid
        {
            get
            {
                // Payments net of refunds and overpaid credit.
                return PaidAmount - RefundedAmount - CreditOverpaidAmount;
            }
        }

    }
}
