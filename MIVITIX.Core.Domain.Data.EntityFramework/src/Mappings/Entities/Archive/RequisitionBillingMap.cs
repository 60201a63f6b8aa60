/*
 * Ties each RequisitionBilling to a required Billing and turns off cascading deletes on that link.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    internal class RequisitionBillingMap : LISEntityMap<RequisitionBilling>
    {
        public RequisitionBillingMap()
        {
            // Deleting a Billing does not remove its RequisitionBillings. Those rows must be
            // handled first, or the foreign key blocks the delete.
            HasRequired(m => m.Billing).WithMany(b => b.RequisitionBillings).HasForeignKey(m => m.BillingId)
                .WillCascadeOnDelete(false);
        }
    }
}
