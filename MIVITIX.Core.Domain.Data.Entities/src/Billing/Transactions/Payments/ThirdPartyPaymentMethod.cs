/*
 * A payment method identified only by which third-party payment it uses.
 */
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments
{
    public class ThirdPartyPaymentMethod : BillingPaymentMethod
    {
        public ThirdPartyPayment ThirdPartyPayment { get; set; }
    }
}
