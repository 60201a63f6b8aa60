/*
 * Adds no configuration, so RatioFormulaItemTest is mapped by the LISEntityMap base and Code First
 * conventions.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Tests;

internal class RatioFormulaItemTestMap : LISEntityMap<RatioFormulaItemTest>
{
    public RatioFormulaItemTestMap()
    {
    }
}
