/*
 * Sets up the mapping for CollectionAddChange with a Map block over its ChangeType property and
 * the ChangeType.CollectionAddChange value; no table or relationship is named here.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;
using System.Data.Entity.ModelConfiguration;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    class CollectionAddChangeMap : LISEntityMap<CollectionAddChange>
    {
        public CollectionAddChangeMap()
        {
            this.Map(t =>
                     {
                         t.Requires(m => m.ChangeType).Equals(ChangeType.CollectionAddChange);
                     });
        }
    }
}
