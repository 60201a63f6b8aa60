/*
 * As with categories, a unique index on Code makes the database reject duplicate supply codes.
 */
using MIVITIX.Core.Domain.Data.Entities.Inventory;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Inventory;

internal class WebSupplyMap : LISEntityMap<WebSupply>
{
    public WebSupplyMap()
    {
        HasIndex(b => b.Code).IsUnique();
    }
}
