/*
 * Maps the link entity that joins a billing rule to a CPT code. Both foreign keys are required. A
 * rule lists its links through CptCodes, while a CPT code has no collection pointing back.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    internal class BillingRuleCptCodeMap : LISEntityMap<BillingRuleCptCode>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BillingRuleCptCodeMap"/>
        /// </summary>
        [global::System.Obsolete("This wont be used anymore.")]
        public BillingRuleCptCodeMap()
        {
            this.HasRequired(t => t.BillingRule)
                .WithMany(m => m.CptCodes)
                .HasForeignKey(t => t.BillingRuleId);

            this.HasRequired(t => t.CptCode)
                .WithMany()
                .HasForeignKey(t => t.CptCodeId);
        }
    }
}
