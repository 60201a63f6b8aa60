/*
 * Maps the join row that links a QC control to a QC lot. Each side is required, and each side
 * exposes a collection of these join rows.
 */
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.QC;

/// <summary>
/// M2MQCControlQCLotMap
/// </summary>
internal class M2MQCControlQCLotMap : LISEntityMap<M2MQCControlQCLot>
{
    public M2MQCControlQCLotMap()
    {
        HasRequired<QCControl>(t => t.QCControl)
            .WithMany(m => m.QCLots)
            .HasForeignKey(t => t.QCControlId);

        HasRequired<QCLot>(t => t.QCLot)
            .WithMany(m => m.QCControls)
            .HasForeignKey(t => t.QCLotId);
    }
}
