/*
 * Lightweight reference to a charge, holding its id, kind, status, test and parent, with no
 * pricing or coding.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;


namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class ChargeInfoDTO : LISDTO
    {
        public BillingCharge ChargeType { get; set; }
        public int ChargeId { get; set; }
        public BillingChargeStatus ChargeStatus { get; set; }
        public int TestId { get; set; }
        public int ParentId { get; set; }
    }
}
