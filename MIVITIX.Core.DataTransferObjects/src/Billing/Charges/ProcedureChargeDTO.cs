/*
 * A charge for a procedure within a test, with its Type fixed to BillingCharge.Procedure. Two
 * instances are equal only when ChargeDTO's own equality holds and both TestId and ProcedureId
 * match.
 */
#region

using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    [Serializable]
    public class ProcedureChargeDTO : ChargeDTO
    {
        public int ProcedureId { get; set; }
        public int TestId { get; set; }

        #region Overrides of ChargeDTO

        /// <summary>
        /// Getter-only override, so every instance reports the same charge kind.
        /// </summary>
        public override BillingCharge Type
        {
            get { return BillingCharge.Procedure; }
        }

        #endregion Overrides of ChargeDTO

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                // Only reached after the base check passes; a different runtime type gives null
                // here and the method returns false.
                var charge = obj as ProcedureChargeDTO;

                if (charge != null)
                {
                    return charge.TestId == TestId && charge.ProcedureId == ProcedureId;
                }
            }

            return false;
        }

        #endregion Overrides of Object
    }
}
