/*
 * Configures the CreditCard complex type with no rules beyond Entity Framework conventions.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.ComplexTypes
{
    class CreditCardMap : System.Data.Entity.ModelConfiguration.ComplexTypeConfiguration<CreditCard>
    {
        public CreditCardMap()
        {
        }
    }
}
