/*
 * Ties a standing-order billing record to a patient by id.
 */
#region


#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.BillingInformations
{
    public class BillingStandingOrderDTO : LISDTO
    {
        public int PatientId { get; set; }
    }
}
