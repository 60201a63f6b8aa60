namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using MIVITIX.Core.Domain.Data.Interfaces;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;

    /// <summary>
    /// An archived additional fee that can be charged on an order.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class AditionalFee : BillableItem, ICoded
    {
        public string Code { get; set; }

        public string Name { get; set; }

        [MaxLength(3000)]
        public string Description { get; set; }

        public virtual ICollection<M2MAdditionalFeeCptCode> CptCodes { get; set; }
        public virtual ICollection<M2MOrderAdditionalFees> M2MOrderAdditionalFees { get; set; }
        public virtual ICollection<RequisitionAdditionalFee> Requisitions { get; set; }
        public virtual ICollection<StandingOrder> StandingOrders { get; set; }
        public virtual ICollection<PricingRule> PricingRules { get; set; }
    }
}
