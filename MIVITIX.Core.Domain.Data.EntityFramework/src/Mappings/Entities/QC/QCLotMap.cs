/*
 * Configures QCLot so that Code, Name, LotNumber and ExpirationDate are all required, which makes
 * their columns non-nullable.
 */
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.QC;

/// <summary>
/// QCLotMap
/// </summary>
internal class QCLotMap : LISEntityMap<QCLot>
{
    public QCLotMap()
    {
        Property(c => c.Code).IsRequired();

        Property(c => c.Name).IsRequired();

        Property(c => c.LotNumber).IsRequired();

        Property(c => c.ExpirationDate).IsRequired();
    }
}
