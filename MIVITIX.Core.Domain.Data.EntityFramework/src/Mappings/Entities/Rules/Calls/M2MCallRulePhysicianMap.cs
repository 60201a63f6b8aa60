/*
 * Maps M2MCallRulePhysician rows. Each has a required Order value, one Physician and one CallRule,
 * and the rule reaches them through Physicians.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules.Calls
{
    class M2MCallRulePhysicianMap : LISEntityMap<M2MCallRulePhysician>
    {
        public M2MCallRulePhysicianMap()
        {

            this.Property(p => p.Order).IsRequired();
            this.HasRequired(t => t.Physician).WithMany().HasForeignKey(t => t.PhysicianId);
            // This collection is separate from the RulePhysicians many-to-many that CallRuleMap
            // configures.
            this.HasRequired(t => t.CallRule).WithMany(m => m.Physicians).HasForeignKey(t => t.CallRuleId);
        }

    }
}
