/*
 * Maps ClinicalRangeMicro so each row requires one Test via TestId, and links it to Organisms and
 * CultureQuantities in two many-to-many relationships.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.ClinicalRanges
{
    internal class ClinicalRangeMicroMap : LISEntityMap<ClinicalRangeMicro>
    {
        public ClinicalRangeMicroMap()
        {
            HasRequired(crm => crm.Test)
                .WithMany(t=>t.ClinicalRangesMicro)
                .HasForeignKey(crm => crm.TestId);

            // With no inverse given, Entity Framework builds a join table for each of these links,
            // and the other side gets no navigation back.
            HasMany(crm=>crm.Organisms).WithMany();
            HasMany(crm=>crm.CultureQuantities).WithMany();
        }
    }
}
