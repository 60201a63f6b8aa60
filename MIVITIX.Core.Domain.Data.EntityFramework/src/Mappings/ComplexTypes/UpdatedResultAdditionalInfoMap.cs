/*
 * Configures the UpdatedResultAdditionalInfo complex type, and its empty constructor adds no rules
 * beyond Entity Framework conventions.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.Data.Entity.ModelConfiguration;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.ComplexTypes
{
    class UpdatedResultAdditionalInfoMap : ComplexTypeConfiguration<MIVITIX.Core.Domain.Data.ComplexTypes.UpdatedResultAdditionalInfo>
    {
        public UpdatedResultAdditionalInfoMap()
        {
           
        }
    }
}
