namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;

    /// <summary>
    ///     BillingRuleCptCode
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class BillingRuleCptCode : LISEntity
    {
        /// <summary>
        /// Setting UnitCount to 1 here means a newly built rule line counts as one unit unless the
        /// caller changes it. A zero count never comes from this constructor. Rows read back from
        /// storage take their stored value instead.
        /// </summary>
        public BillingRuleCptCode()
        {
            // For example, Price 25.00 with the default count stands for a single unit, while a
            // count of 3 would mark three units of the same code on one rule.
            UnitCount = 1;
        }

        /// <summary>
        /// Gets or sets the billing rule.
        /// </summary>
        /// <value>
        /// The billing rule.
        /// </value>
        public virtual TestBillingRule BillingRule { get; set; }

        /// <summary>
        /// Gets or sets the billing rule identifier.
        /// </summary>
        /// <value>
        /// The billing rule identifier.
        /// </value>
        public int BillingRuleId { get; set; }

        /// <summary>
        /// Gets or sets the cpt code.
        /// </summary>
        /// <value>
        /// The cpt code.
        /// </value>
        public virtual CptCode CptCode { get; set; }

        /// <summary>
        /// Gets or sets the cpt code identifier.
        /// </summary>
        /// <value>
        /// The cpt code identifier.
        /// </value>
        public int CptCodeId { get; set; }

        /// <summary>
        /// Gets or sets the price.
        /// </summary>
        /// <value>
        /// The price.
        /// </value>
        public decimal Price { get; set; }

        /// <summary>
        /// Gets or sets the unit count.
        /// </summary>
        /// <value>
        /// The unit count.
        /// </value>
        public int UnitCount { get; set; }
    }
}
