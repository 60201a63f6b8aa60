/*
 * Describes one adjustment on a charge: an optional charge type, the charge and CPT code, the
 * group and adjustment codes with their descriptions, and the adjusted amount.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.Details
{
    public class AdjustmentCodeDetailsDTO : LISDTO
    {
        public BillingCharge? ChargeType { get; set; }

        public string Charge { get; set; }

        public string CptCode { get; set; }

        public string GroupCode { get; set; }

        public string GroupCodeDescription { get; set; }

        public string AdjustmentCode { get; set; }

        public string AdjustmentCodeDescription { get; set; }

        public decimal Amount { get; set; }
    }
}
