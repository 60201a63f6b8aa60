/*
 * Requires a name for each language; everything else comes from the base entity map.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common;

internal class LanguageMap : LISEntityMap<Language>
{
    public LanguageMap()
    {
        Property(t => t.Name).IsRequired();
    }
}
