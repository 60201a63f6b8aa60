/*
 * Ties each Call to the CallRule that generated it and to its Order, and links calls many-to-many
 * with the results they cover through ResultsToCall and Calls.
 */
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules.Calls
{
    class CallMap : LISEntityMap<Call>
    {
        public CallMap()
        {
            this.HasRequired(c => c.CallRule).WithMany(cr => cr.GeneratedCalls).HasForeignKey(c => c.CallRuleId);

            // Cascade delete is off for this link, so an Order cannot be deleted while Calls still
            // reference it.
            this.HasRequired(c => c.Order).WithMany(o => o.Calls).HasForeignKey(c => c.OrderId).WillCascadeOnDelete(false);


            // Both sides expose collections, and the link is stored in a join table that Entity
            // Framework generates.
            this.HasMany(c => c.ResultsToCall).WithMany(t => t.Calls);

        }
    }
}
