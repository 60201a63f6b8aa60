/*
 * Links an additional fee, by id with its code and name, to a standing order; marked
 * [Serializable] like the order variant.
 */
#region

using MIVITIX.Core.Shared.Enums;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees
{
    [Serializable]
    public class M2MBillingAdditionalFeeStandingOrderDTO : LISDTO
    {
        public int StandingOrderId { get; set; }
        public int AdditionalFeeId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
