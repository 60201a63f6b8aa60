/*
 * Represents a charge raised by a billing rule. Type is fixed to BillingRule, and equality also
 * requires the same rule id.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    [Serializable]
    public class BillingRuleChargeDTO : ChargeDTO
    {
        public int BillingRuleId { get; set; }
        /// <summary>
        /// A value set through the inherited setter is stored but never read back by this getter.
        /// </summary>
        public override BillingCharge Type => BillingCharge.BillingRule;

        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                // Two rule charges on order 5 with the same CPT code but rule ids 3 and 4 pass the
                // base check and then fail here.
                if (obj is BillingRuleChargeDTO objOff)
                {
                    return objOff.BillingRuleId == this.BillingRuleId;
                }
            }
            return false;
        }
    }
}
