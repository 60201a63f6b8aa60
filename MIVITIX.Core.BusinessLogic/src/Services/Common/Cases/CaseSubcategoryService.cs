/*
 * Reads and refreshes the subcategories of a case category through a DAOCaseSubcategory that is
 * created in the constructor and disposed in Dispose. Both methods forward to the DAO and pass the
 * category id along.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Services.CaseSubcategories;
using System;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseSubcategories;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Services.Common.Cases
{
    public class CaseSubcategoryService : IDisposable
    {
        readonly IDAOCaseSubcategory _dao;

        public CaseSubcategoryService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCaseSubcategory(connectionString, configuration);
        }

        public void Dispose() => _dao?.Dispose();

        /// <summary>
        /// Looks up by category id, not by subcategory id.
        /// </summary>
        public IEnumerable<CaseSubcategoryDTO> GetCaseSubcategoryByCategoryId(int id)
        {
            return _dao?.GetCaseSubcategoryByCategoryId(id);
        }
        /// <summary>
        /// Hands the category id and the whole subcategory list to the DAO's RefreshCategories,
        /// which decides how the stored subcategories are brought in line with the list.
        /// </summary>
        public void RefreshCategories(int caseCategoryId, IList<CaseSubcategoryDTO> subcategoryDtos)
        {
            _dao?.RefreshCategories(caseCategoryId, subcategoryDtos);
        }
    }
}
