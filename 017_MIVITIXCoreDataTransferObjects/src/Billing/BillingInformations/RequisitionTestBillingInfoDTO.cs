#region

using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.BillingInformations
{
    /// <summary>
    /// Assigns a payer to one test on a requisition.
    /// </summary>
    [Serializable]
    public class RequisitionTestBillingInfoDTO : LISDTO
    {
        public int TestId { get; set; }
        public int RequisitionId { get; set; }
        public int PayerId { get; set; }
    }
}
