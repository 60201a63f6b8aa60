/*
 * Configures the ResultAdditionalInfo complex type, and the empty constructor adds no rules beyond
 * Entity Framework conventions.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.Data.Entity.ModelConfiguration;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.ComplexTypes
{
    class ResultAdditionalInfoMap : ComplexTypeConfiguration<MIVITIX.Core.Domain.Data.ComplexTypes.ResultAdditionalInfo>
    {
        public ResultAdditionalInfoMap()
        {
           
        }
    }
}
