#region

using MIVITIX.Core.Domain.Data.Entities.Billing;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.BillingInformations
{
    /// <summary>
    /// Bill type and optional payer, with their display names.
    /// </summary>
    public class BillTypePayerInfoDTO : LISDTO
    {
        public int BillTypeId { get; set; }
        public string BillType { get; set; }
        public int? PayerId { get; set; }
        public string Payer { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int RequisitionId { get; set; }
    }
}
