/*
 * Configures how CancellationReason is stored: both Code and Name are required, so neither column
 * accepts null.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry;

/// <summary>
/// CancellationReasonMap
/// </summary>
internal class CancellationReasonMap : LISEntityMap<CancellationReason>
{
    public CancellationReasonMap()
    {
        Property(t => t.Code).IsRequired();

        Property(t => t.Name).IsRequired();
    }
}
