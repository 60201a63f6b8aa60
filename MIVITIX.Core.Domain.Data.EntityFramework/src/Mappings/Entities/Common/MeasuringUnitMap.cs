/*
 * Requires both the short and the long name of each measuring unit, so neither column accepts
 * null.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common;

internal class MeasuringUnitMap : LISEntityMap<MeasuringUnit>
{
    public MeasuringUnitMap()
    {
        Property(u => u.ShortName).IsRequired();
        Property(u => u.LongName).IsRequired();
    }
}
