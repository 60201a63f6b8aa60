/*
 * Maps M2MCallRuleContact rows. Each has a required Order value, one Contact and one CallRule, and
 * a rule reaches its rows through Contacts.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules.Calls
{
    class M2MCallRuleContactMap : LISEntityMap<M2MCallRuleContact>
    {
        public M2MCallRuleContactMap()
        {

            this.Property(p => p.Order).IsRequired();
            // Contacts keep no collection of these rows, so you navigate from the row to the
            // contact only.
            this.HasRequired(t => t.Contact).WithMany().HasForeignKey(t => t.ContactId);
            this.HasRequired(t => t.CallRule).WithMany(m => m.Contacts).HasForeignKey(t => t.CallRuleId);
        }
    }
}
