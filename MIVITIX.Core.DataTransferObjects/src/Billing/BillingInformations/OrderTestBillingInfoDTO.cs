/*
 * Assigns a payer to one test on one order, by id; marked [Serializable].
 */
#region

using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.BillingInformations
{
    [Serializable]
    public class OrderTestBillingInfoDTO : LISDTO
    {
        public int TestId { get; set; }
        public int OrderId { get; set; }
        public int PayerId { get; set; }
    }
}
