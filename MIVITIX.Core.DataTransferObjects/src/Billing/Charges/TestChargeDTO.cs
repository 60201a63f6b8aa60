/*
 * A charge for a single test, with its Type fixed to BillingCharge.Test. Two instances are equal
 * only when ChargeDTO's own equality holds and TestId matches.
 */
#region

using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    [Serializable]
    public class TestChargeDTO : ChargeDTO
    {
        public int TestId { get; set; }

        #region Overrides of ChargeDTO

        /// <summary>
        /// Getter-only override, so every instance reports the same charge kind.
        /// </summary>
        public override BillingCharge Type
        {
            get { return BillingCharge.Test; }
        }

        #endregion Overrides of ChargeDTO

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                // A different runtime type gives null here, so the method returns false.
                var charge = obj as TestChargeDTO;

                if (charge != null)
                {
                    return charge.TestId == TestId;
                }
            }

            return false;
        }

        #endregion Overrides of Object
    }
}
