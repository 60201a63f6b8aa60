/*
 * Puts a unique index on Code, so the database rejects two categories sharing a code.
 */
using MIVITIX.Core.Domain.Data.Entities.Inventory;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Inventory;

internal class WebSupplyCategoryMap : LISEntityMap<WebSupplyCategory>
{
    public WebSupplyCategoryMap()
    {
        HasIndex(b => b.Code).IsUnique();
    }
}
