#region

using MIVITIX.Core.Shared.Enums;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees
{
    /// <summary>
    /// Links an additional fee to an order.
    /// </summary>
    public class AdditionalFeeOrderDTO : LISDTO
    {
        public int OrderId { get; set; }
        public AdditionalFeeBasicDTO AditionalFee { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string FeeName { get; set; }
    }
}
