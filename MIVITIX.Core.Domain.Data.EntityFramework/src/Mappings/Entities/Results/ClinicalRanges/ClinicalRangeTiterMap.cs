/*
 * Configures ClinicalRangeTiter rows. Each row belongs to one Test, which lists it in
 * ClinicalRangesTiter, and may optionally use a MeasuringUnit.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.ClinicalRanges;

/// <summary>
/// ClinicalRangeTiterMap
/// </summary>
internal class ClinicalRangeTiterMap : LISEntityMap<ClinicalRangeTiter>
{
    public ClinicalRangeTiterMap()
    {
        HasRequired<Test>(crn => crn.Test)
            .WithMany(t => t.ClinicalRangesTiter)
            .HasForeignKey(crn => crn.TestId);

        // MeasuringUnit has no collection pointing back, and a null MeasuringUnitId leaves the
        // titer range without a unit.
        HasOptional<MeasuringUnit>(crn => crn.MeasuringUnit)
            .WithMany()
            .HasForeignKey(crn => crn.MeasuringUnitId);
    }
}
