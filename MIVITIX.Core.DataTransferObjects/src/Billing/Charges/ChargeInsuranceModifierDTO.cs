/*
 * Holds up to four nullable modifier ids for a charge; marked [Serializable].
 */
#region

using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    [Serializable]
    public class ChargeInsuranceModifierDTO : LISDTO
    {
        public int? Modifier1Id { get; set; }
        public int? Modifier2Id { get; set; }
        public int? Modifier3Id { get; set; }
        public int? Modifier4Id { get; set; }
    }
}
