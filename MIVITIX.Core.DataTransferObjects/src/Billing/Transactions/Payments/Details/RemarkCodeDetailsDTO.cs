/*
 * Describes one remark on a charge: an optional charge type, the charge and CPT code, and the
 * remark code with its description. It carries no amount.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.Details
{
    public class RemarkCodeDetailsDTO : LISDTO
    {
        public BillingCharge? ChargeType { get; set; }

        public string Charge { get; set; }

        public string CptCode { get; set; }

        public string RemarkCode { get; set; }

        public string RemarkCodeDescription { get; set; }
    }
}
