/*
 * Represents a charge raised by an additional fee. Its Type is fixed to AdditionalFee, and its
 * equality adds the fee id to the order-and-CPT comparison that ChargeDTO makes.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    [Serializable]
    public class AdditionalFeeChargeDTO : ChargeDTO
    {
        public int AdditionalFeeId { get; set; }
        /// <summary>
        /// This getter-only override ignores any value assigned through the inherited setter, so
        /// Type always reads AdditionalFee.
        /// </summary>
        public override BillingCharge Type => BillingCharge.AdditionalFee;

        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                // Base equality accepts any ChargeDTO, so this type check makes a billing-rule
                // charge with the same order and CPT code compare unequal.
                if (obj is AdditionalFeeChargeDTO objAdditionalFeeCharge)
                {
                    return objAdditionalFeeCharge.AdditionalFeeId == this.AdditionalFeeId;
                }
            }
            return false;
        }
    }
}
