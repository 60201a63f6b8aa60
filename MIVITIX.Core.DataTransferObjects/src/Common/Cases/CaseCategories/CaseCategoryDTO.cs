/*
 * A named case category record.
 */
namespace MIVITIX.Core.DataTransferObjects.Common.Cases.CaseCategories {

    public class CaseCategoryDTO : LISDTO
    {
        public string Name { get; set; }
    }
}
