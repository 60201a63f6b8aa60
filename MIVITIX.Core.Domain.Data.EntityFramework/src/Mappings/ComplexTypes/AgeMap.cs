/*
 * Maps the Age complex type so that its Days, Months and Years columns each accept null.
 */
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.ComplexTypes
{
    class AgeMap : System.Data.Entity.ModelConfiguration.ComplexTypeConfiguration<Age>
    {
        public AgeMap()
        {
            Property(t => t.Days).IsOptional();
            Property(t => t.Months).IsOptional();
            Property(t => t.Years).IsOptional();
        }
    }
}
