/*
 * Requires a code and adds an optional many-to-one link to a unit of measure through a nullable
 * key.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common;

internal class LoincCodeMap : LISEntityMap<LoincCode>
{
    public LoincCodeMap()
    {
        Property(t => t.Code).IsRequired();

        HasOptional(t => t.UnitOfMeasure)
            .WithMany()
            .HasForeignKey(t => t.UnitOfMeasureId);
    }
}
