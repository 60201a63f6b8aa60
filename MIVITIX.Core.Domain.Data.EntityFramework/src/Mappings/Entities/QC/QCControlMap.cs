/*
 * Configures QCControl so that Code, Name and ShortName are all required and cannot be saved as
 * null.
 */
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.QC;

/// <summary>
/// QCControlMap
/// </summary>
internal class QCControlMap : LISEntityMap<QCControl>
{
    public QCControlMap()
    {
        Property(c => c.Code).IsRequired();

        Property(c => c.Name).IsRequired();

        Property(c => c.ShortName).IsRequired();
    }
}
