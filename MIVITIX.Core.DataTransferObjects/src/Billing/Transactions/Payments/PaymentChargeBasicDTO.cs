/*
 * A charge line used in payments: its BillingCharge kind, charge id, label, description, and
 * parent and test ids.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    using MIVITIX.Core.Shared.Enums.MasterFiles;

    public class PaymentChargeBasicDTO : LISDTO
    {
        public BillingCharge ChargeType { get; set; }

        public int ChargeId { get; set; }

        public string Charge { get; set; }

        public string Description { get; set; }

        public int ParentId { get; set; }

        public int TestId { get; set; }
    }
}
