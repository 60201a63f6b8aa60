/*
 * Configures ClinicalRangeSpecificCut rows. Each row has a required Result, an optional Flag, one
 * required Test and an optional MeasuringUnit.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.ClinicalRanges;

/// <summary>
/// ClinicalRangeSpecificCutMap
/// </summary>
internal class ClinicalRangeSpecificCutMap : LISEntityMap<ClinicalRangeSpecificCut>
{
    public ClinicalRangeSpecificCutMap()
    {
        Property(m => m.Result).IsRequired();

        Property(t => t.Flag).IsOptional();

        HasRequired<Test>(t => t.Test)
            .WithMany(m => m.ClinicalRangesSpecicificCuts)
            .HasForeignKey(t => t.TestId);

        HasOptional<MeasuringUnit>(t => t.MeasuringUnit)
            .WithMany()
            .HasForeignKey(t => t.MeasuringUnitId);

        // This is stored as decimal(18,6), which allows 12 digits before the point and 6 after.
        // For example, 123456789012.123456 is the widest value that fits.
        Property(m => m.ResultComparer)
            .HasPrecision(18, 6);
    }
}
