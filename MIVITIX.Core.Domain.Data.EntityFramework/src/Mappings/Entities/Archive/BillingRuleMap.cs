/*
 * Configures a billing rule's links in Entity Framework: a required owner, optional bill type,
 * payer and client, and a many-to-many set of child tests.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Map for <see cref="BillingRule"/> entity.
    /// </summary>
    [global::System.Obsolete("This wont be used anymore.")]
    internal class BillingRuleMap : LISEntityMap<BillingRule>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BillingRuleMap"/>
        /// </summary>
        public BillingRuleMap()
        {
            // Cascade delete is off, so the database will not remove child rules together with
            // their owner; they must be handled first.
            this.HasRequired(br => br.Owner)
                .WithMany(t => t.ChildBillingRules)
                .HasForeignKey(br => br.OwnerId).WillCascadeOnDelete(false);

            this.HasOptional(br => br.BillType)
                .WithMany()
                .HasForeignKey(br => br.BillTypeId);

            this.HasOptional(br => br.Payer)
                .WithMany()
                .HasForeignKey(br => br.PayerId);

            this.HasOptional(br => br.Client)
                .WithMany()
                .HasForeignKey(br => br.ClientId);

            // No join table is named, so Entity Framework picks it by convention. Tests reach
            // their rules through ParentBillingRules.
            this.HasMany(br => br.ChildTests).WithMany(t => t.ParentBillingRules);
        }
    }
}
