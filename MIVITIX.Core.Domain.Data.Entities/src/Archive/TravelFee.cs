namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// An archived travel fee, billed under its CPT code.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class TravelFee : BillableItem
    {
        public string Name { get; set; }

        public int CptCodeId { get; set; }
        public virtual CptCode CptCode { get; set; }

        public virtual ICollection<PricingRule> PricingRules { get; set; }
    }
}
