/*
 * Maps CaseSubCategory so that each subcategory must belong to one CaseCategory, which lists it
 * under Subcategories; delete behavior follows EF conventions.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Cases
{
    internal class CaseSubCategoryMap : LISEntityMap<CaseSubCategory>
    {
        public CaseSubCategoryMap()
        {
            HasRequired(t => t.CaseCategory).WithMany(m => m.Subcategories).HasForeignKey(t => t.CaseCategoryId);
        }
    }
}
