/*
 * Maps ClinicalRangeOpen so every row requires a Test through TestId, and each Test lists its rows
 * in ClinicalRangesOpen.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.ClinicalRanges
{
    internal class ClinicalRangeOpenMap : LISEntityMap<ClinicalRangeOpen>
    {
        public ClinicalRangeOpenMap()
        {
            HasRequired(cro => cro.Test)
                .WithMany(t=>t.ClinicalRangesOpen)
                .HasForeignKey(cro => cro.TestId);

            // Unlike the Test link, the unit is optional: a null MeasuringUnitId means no unit,
            // and MeasuringUnit keeps no list back.
            HasOptional(cro => cro.MeasuringUnit).WithMany().HasForeignKey(cro => cro.MeasuringUnitId);
        }
    }
}
