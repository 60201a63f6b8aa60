namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// A test charged on an order.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillableM2MOrderTest : BillableEntity
    {
        public BillableM2MOrderTest()
        {
            BillableType = BillableType.Test;
        }

        public int TestId { get; set; }
        public virtual Test Test { get; set; }
    }
}
