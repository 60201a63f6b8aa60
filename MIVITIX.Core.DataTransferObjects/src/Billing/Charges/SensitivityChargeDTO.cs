/*
 * A susceptibility charge for one organism within a test, with its Type fixed to
 * BillingCharge.Ast. Two instances are equal only when ChargeDTO's own equality holds and TestId,
 * OrganismId and SensitivityId all match.
 */
#region

using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    [Serializable]
    public class SensitivityChargeDTO : ChargeDTO
    {
        public int SensitivityId { get; set; }
        public int TestId { get; set; }
        public int OrganismId { get; set; }

        #region Overrides of ChargeDTO

        /// <summary>
        /// Getter-only override, so every instance reports the same charge kind.
        /// </summary>
        public override BillingCharge Type
        {
            get { return BillingCharge.Ast; }
        }

        #endregion Overrides of ChargeDTO

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                // Only reached after the base check passes; a different runtime type gives null
                // here and the method returns false.
                var charge = obj as SensitivityChargeDTO;

                if (charge != null)
                {
                    return charge.TestId == TestId && charge.OrganismId == OrganismId && charge.SensitivityId == SensitivityId;
                }
            }

            return false;
        }

        #endregion Overrides of Object
    }
}
