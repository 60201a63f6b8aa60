namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// A travel fee charged on an order.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillableM2MOrderTravelFee : BillableEntity
    {
        public BillableM2MOrderTravelFee()
        {
            BillableType = BillableType.TravelFee;
        }

        public int? TravelFeeId { get; set; }
        public virtual TravelFee TravelFee { get; set; }
    }
}
