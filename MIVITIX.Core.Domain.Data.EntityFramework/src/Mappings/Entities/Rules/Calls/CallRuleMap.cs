/*
 * Maps CallRule with a required Code and Name and three optional links: an owning Client, a parent
 * rule and a Scheduler. It also has five one-way many-to-many links, to tests, units, organisms,
 * patients and physicians.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;


namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules.Calls
{
    class CallRuleMap : LISEntityMap<CallRule>
    {
        public CallRuleMap()
        {
            this.Property(c => c.Code).IsRequired();
            this.Property(c => c.Name).IsRequired();
            // A null ClientId leaves the rule without a client. A client lists its rules in
            // CallRules.
            this.HasOptional(c => c.Client).WithMany(c => c.CallRules).HasForeignKey(c => c.ClientId);

            // Self-reference: a rule may point to another CallRule as its parent. Because of
            // WithMany(), a parent holds no list of its children.
            this.HasOptional(c => c.CallRuleParent).WithMany().HasForeignKey(c => c.CallRuleParentId);
            this.HasOptional(c => c.Scheduler).WithMany().HasForeignKey(t => t.SchedulerId);

            // These links have no inverse collections, so each gets its own generated join table.
            this.HasMany(c => c.Tests).WithMany();
            this.HasMany(c => c.Units).WithMany();
            this.HasMany(c => c.Organisms).WithMany();
            this.HasMany(c => c.Patients).WithMany();
            this.HasMany(c => c.RulePhysicians).WithMany();
        }
    }
}
