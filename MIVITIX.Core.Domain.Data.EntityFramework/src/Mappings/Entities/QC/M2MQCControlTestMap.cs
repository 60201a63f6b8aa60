/*
 * Maps the join row that links a QC control to a test. QCControlId and TestId are the required
 * foreign keys, and each side's collection holds these join rows.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.QC;

/// <summary>
/// M2MQCControlTestMap
/// </summary>
internal class M2MQCControlTestMap : LISEntityMap<M2MQCControlTest>
{
    public M2MQCControlTestMap()
    {
        HasRequired<QCControl>(t => t.QCControl)
            .WithMany(m => m.Tests)
            .HasForeignKey(t => t.QCControlId);

        HasRequired<Test>(t => t.Test)
            .WithMany(m => m.QCControls)
            .HasForeignKey(t => t.TestId);
    }
}
