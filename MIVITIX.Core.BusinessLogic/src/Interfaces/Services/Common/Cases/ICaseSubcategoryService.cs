/*
 * Declares a disposable case subcategory service that lists subcategories by category id and
 * refreshes the subcategories of one category from a list of DTOs.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseSubcategories;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Cases
{
    public interface ICaseSubcategoryService : IService<CaseSubcategoryDTO>, IDisposable
    {
        IEnumerable<CaseSubcategoryDTO> GetCaseSubcategoryByCategoryId(int id);
        void RefreshCategories(int caseCategoryId, IList<CaseSubcategoryDTO> subcategoryDtos);
    }
}
