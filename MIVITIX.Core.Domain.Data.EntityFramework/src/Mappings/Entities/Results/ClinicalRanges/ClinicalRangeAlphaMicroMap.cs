/*
 * Maps ClinicalRangeAlphaMicro with Entity Framework so every row requires a Test, stored in
 * TestId, and each Test reaches its rows through ClinicalRangesAlphaMicro.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.ClinicalRanges
{
    internal class ClinicalRangeAlphaMicroMap : LISEntityMap<ClinicalRangeAlphaMicro>
    {
        public ClinicalRangeAlphaMicroMap()
        {
            HasRequired(cram => cram.Test)
                .WithMany(t=>t.ClinicalRangesAlphaMicro)
                .HasForeignKey(cram => cram.TestId);
        }
    }
}
