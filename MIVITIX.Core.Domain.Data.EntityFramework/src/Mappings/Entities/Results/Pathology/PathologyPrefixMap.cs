/*
 * Maps PathologyPrefix and makes its Code required, so saving a prefix with a null Code fails.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;


namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Pathology
{
    class PathologyPrefixMap : LISEntityMap<PathologyPrefix>
    {
        public PathologyPrefixMap()
        {
            this.Property(t => t.Code).IsRequired();
        }
    }
}
