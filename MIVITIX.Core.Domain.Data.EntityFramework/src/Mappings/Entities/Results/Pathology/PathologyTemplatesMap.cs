/*
 * Registers PathologyTemplates with the LISEntityMap base and adds no configuration beyond what
 * that base applies.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;


namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Pathology
{
    class PathologyTemplatesMap : LISEntityMap<PathologyTemplates>
    {
        public PathologyTemplatesMap()
        {

        }
    }
}
