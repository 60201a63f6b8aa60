/*
 * A case subcategory tied to its parent by CaseCategoryId.
 */
namespace MIVITIX.Core.DataTransferObjects.Common.Cases.CaseSubcategories {

    public class CaseSubcategoryDTO : LISDTO {
        public string Name { get; set; }
        public int CaseCategoryId { get; set; }
    }
}
