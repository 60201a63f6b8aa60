/*
 * Maps ZipCode with a required Code and a required City, completing the chain Country, State,
 * City, ZipCode.
 */
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Locations
{
    internal class ZipCodeMap : LISEntityMap<ZipCode>
    {
        public ZipCodeMap()
        {
            Property(z => z.Code).IsRequired();

            // CityId is non-nullable.
            HasRequired(z => z.City)
                .WithMany(c => c.ZipCodes)
                .HasForeignKey(z => z.CityId);
        }
    }
}
