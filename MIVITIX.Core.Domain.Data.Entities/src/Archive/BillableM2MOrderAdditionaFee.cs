namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// An additional fee charged on an order.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillableM2MOrderAdditionaFee : BillableEntity
    {
        public BillableM2MOrderAdditionaFee()
        {
            BillableType = BillableType.AdditionalFee;
        }

        public int AditionalFeeId { get; set; }
        public virtual AditionalFee AditionalFee { get; set; }
    }
}
