/*
 * Registers SexualOrientation with only what LISEntityMap and EF conventions supply.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Patients;

internal class SexualOrientationMap : LISEntityMap<SexualOrientation>
{
}
