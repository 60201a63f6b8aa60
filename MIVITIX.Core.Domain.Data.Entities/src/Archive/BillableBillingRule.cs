namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// A billing rule charge on an order.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillableBillingRule : BillableEntity
    {
        public BillableBillingRule()
        {
            BillableType = BillableType.BillingRule;
        }

        public int TestBillingRuleId { get; set; }
        public virtual TestBillingRule TestBillingRule { get; set; }
    }
}
