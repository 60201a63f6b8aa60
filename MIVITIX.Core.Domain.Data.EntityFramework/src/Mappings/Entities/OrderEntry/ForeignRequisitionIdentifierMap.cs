/*
 * Maps ForeignRequisitionIdentifier using only what the base map and Entity Framework conventions
 * supply, because the constructor adds no rules of its own.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry;

/// <summary>
/// ForeignRequisitionIdentifierMap
/// </summary>
internal class ForeignRequisitionIdentifierMap : LISEntityMap<ForeignRequisitionIdentifier>
{
    public ForeignRequisitionIdentifierMap()
    {
    }
}
