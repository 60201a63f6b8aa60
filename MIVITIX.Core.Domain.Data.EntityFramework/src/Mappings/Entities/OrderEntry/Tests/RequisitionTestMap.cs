/*
 * Configures a test line on a requisition: it must name a Test, may name a parent test and a
 * physician, and shares documents with other requisition tests.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Data.Entity;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Tests
{
    internal class RequisitionTestMap : LISEntityMap<RequisitionTest>
    {
        public RequisitionTestMap()
        {
            // Required
            HasRequired(m => m.Test).WithMany().HasForeignKey(m => m.TestId);

            // Optional
            HasOptional(m => m.ParentTest).WithMany().HasForeignKey(m => m.ParentTestId);
            HasOptional(m => m.Physician).WithMany().HasForeignKey(m => m.PhysicianId);

            //Many-to-many
            HasMany(t => t.Documents).WithMany(x => x.RequisitionTests);

            // Only marks StandingOrderOwner as optional; its other end and key column are left to
            // convention.
            HasOptional(m => m.StandingOrderOwner);
        }
    }
}
