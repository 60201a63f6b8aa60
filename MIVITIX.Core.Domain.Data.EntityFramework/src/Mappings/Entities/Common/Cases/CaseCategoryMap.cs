/*
 * Maps CaseCategory to the database with no settings beyond those of its LISEntityMap base.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Cases
{
    class CaseCategoryMap : LISEntityMap<CaseCategory>
    {
        public CaseCategoryMap()
        {
        }
    }
}
