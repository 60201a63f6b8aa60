/*
 * Configures the per-order test row: its required test, its optional parent test, physician and
 * releaser, its runs, billing rules and documents, and several optional owner references.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Tests;

internal class M2MOrderTestMap : LISEntityMap<M2MOrderTest>
{
    public M2MOrderTestMap()
    {
        HasRequired(m => m.Test).WithMany()
            .HasForeignKey(m => m.TestId);
        HasOptional(m => m.ParentTest).WithMany()
            .HasForeignKey(m => m.ParentTestId);
        HasOptional(m => m.Physician).WithMany()
            .HasForeignKey(m => m.PhysicianId);

        HasOptional(t => t.ReleasedBy).WithMany()
            .HasForeignKey(t => t.ReleasedById);

        // Each run requires a parent, so a run always belongs to an order test row.
        HasMany(m => m.Runs).WithRequired(r => r.Parent).HasForeignKey(r => r.ParentId);

        HasMany(t => t.TestBillingRules)
            .WithMany();

        HasMany(t => t.Documents).WithMany(x => x.OrderTests);

        // These references set no inverse or key, so Code First conventions decide their foreign
        // key columns.
        HasOptional(m => m.ValidRun);

        HasOptional(m => m.ReflexOwner);
        HasOptional(m => m.ReflexParent);

        HasOptional(m => m.StandingOrderOwner);

        // A non-unique index speeds up queries that filter on MicroFlag.
        HasIndex(x => x.MicroFlag);
    }
}
