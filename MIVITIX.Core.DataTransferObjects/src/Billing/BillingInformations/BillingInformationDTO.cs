/*
 * Pairs a bill type id with a payer id; PayerId here is not nullable.
 */
#region


#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.BillingInformations
{
    public class BillingInformationDTO : LISDTO
    {
        public int BillTypeId { get; set; }
        public int PayerId { get; set; }
    }
}
