/*
 * Requires each M2MOrderBilling row to reference a Billing, which lists it in OrderBillings.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    class M2MOrderBillingMap : LISEntityMap<M2MOrderBilling>
    {
        public M2MOrderBillingMap()
        {
            // Cascade delete is off, so a Billing cannot be deleted while rows still reference it.
            HasRequired(m => m.Billing).WithMany(b => b.OrderBillings).HasForeignKey(m => m.BillingId).WillCascadeOnDelete(false);
        }
    }
}
