/*
 * Configures the Entity Framework mapping for ClinicalRangeAlpha, so every row must point to one
 * Test through a non-nullable TestId, and each Test lists its rows in ClinicalRangesAlpha.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.ClinicalRanges
{
    internal class ClinicalRangeAlphaMap : LISEntityMap<ClinicalRangeAlpha>
    {
        public ClinicalRangeAlphaMap()
        {
            HasRequired(cra => cra.Test)
                .WithMany(t=>t.ClinicalRangesAlpha)
                .HasForeignKey(cra => cra.TestId);
        }
    }
}
