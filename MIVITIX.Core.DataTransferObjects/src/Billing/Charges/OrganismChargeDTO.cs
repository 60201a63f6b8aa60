/*
 * A charge for an organism within a test, with its Type fixed to BillingCharge.Emo. Two instances
 * are equal only when ChargeDTO's own equality holds and both TestId and OrganismId match.
 */
#region

using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    [Serializable]
    public class OrganismChargeDTO : ChargeDTO
    {
        public int OrganismId { get; set; }
        public int TestId { get; set; }

        #region Overrides of ChargeDTO

        /// <summary>
        /// Getter-only override, so every instance reports the same charge kind.
        /// </summary>
        public override BillingCharge Type
        {
            get { return BillingCharge.Emo; }
        }

        #endregion Overrides of ChargeDTO

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                // Only reached after the base check passes; a different runtime type gives null
                // here and the method returns false.
                var charge = obj as OrganismChargeDTO;

                if (charge != null)
                {
                    return charge.TestId == TestId && charge.OrganismId == OrganismId;
                }
            }

            return false;
        }

        #endregion Overrides of Object
    }
}
