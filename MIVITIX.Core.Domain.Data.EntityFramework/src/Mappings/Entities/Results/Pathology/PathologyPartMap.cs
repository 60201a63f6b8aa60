/*
 * Links each PathologyPart to one required M2MOrderTest through M2MOrderTestId, and no collection
 * of parts is kept on the order test.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Pathology
{
    class PathologyPartMap : LISEntityMap<PathologyPart>
    {
        public PathologyPartMap()
        {
            // WithMany() takes no argument, which makes the relationship one-way: you navigate
            // from part to test only.
            this.HasRequired(t => t.M2MOrderTest).WithMany().HasForeignKey(t => t.M2MOrderTestId);
        }
    }
}
