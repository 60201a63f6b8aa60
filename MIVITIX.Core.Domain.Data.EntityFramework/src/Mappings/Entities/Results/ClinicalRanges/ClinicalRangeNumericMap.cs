/*
 * Maps ClinicalRangeNumeric: sets the decimal precision of its normal and critical bounds,
 * requires a Test via TestId, and allows an optional MeasuringUnit.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.ClinicalRanges
{
    internal class ClinicalRangeNumericMap : LISEntityMap<ClinicalRangeNumeric>
    {
        public ClinicalRangeNumericMap()
        {
            // Precision 18 with scale 9 leaves nine digits on each side of the point, so
            // 999999999.999999999 fits but 1000000000 does not.
            Property(r => r.NormalFrom).HasPrecision(18, 9);
            Property(r => r.NormalTo).HasPrecision(18, 9);
            Property(r => r.CriticalFrom).HasPrecision(18, 9);
            Property(r => r.CriticalTo).HasPrecision(18, 9);

            HasRequired(crn => crn.Test).WithMany(t => t.ClinicalRangesNumeric).HasForeignKey(crn => crn.TestId);
            HasOptional(crn => crn.MeasuringUnit).WithMany().HasForeignKey(crn => crn.MeasuringUnitId);
        }
    }
}
