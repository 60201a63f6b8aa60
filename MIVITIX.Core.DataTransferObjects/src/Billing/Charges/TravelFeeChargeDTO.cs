/*
 * A charge for a travel fee, with its Type fixed to BillingCharge.TravelFee. Two instances are
 * equal only when ChargeDTO's own equality holds and TravelFeeId matches.
 */
#region

using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    [Serializable]
    public class TravelFeeChargeDTO : ChargeDTO
    {
        public int TravelFeeId { get; set; }

        #region Overrides of ChargeDTO

        /// <summary>
        /// Getter-only override, so every instance reports the same charge kind.
        /// </summary>
        public override BillingCharge Type
        {
            get { return BillingCharge.TravelFee; }
        }

        #endregion Overrides of ChargeDTO

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                // A different runtime type gives null here, so the method returns false.
                var charge = obj as TravelFeeChargeDTO;

                if (charge != null)
                {
                    return charge.TravelFeeId == TravelFeeId;
                }
            }

            return false;
        }

        #endregion Overrides of Object
    }
}
