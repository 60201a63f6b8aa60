/*
 * Declares case subcategory data access on the generic IDAO for CaseSubCategory. It returns
 * CaseSubcategoryDTO as composable queries (all or active), by one or several ids, or by category
 * id.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseSubcategories;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.CaseSubcategories
{
	public interface IDAOCaseSubcategory : IDAO<CaseSubCategory>, IDisposable
	{
		IQueryable<CaseSubcategoryDTO> GetAllCaseSubcategories();

		IQueryable<CaseSubcategoryDTO> GetActiveCaseSubcategories();

		CaseSubcategoryDTO GetCaseSubcategoryById(int id);

		IEnumerable<CaseSubcategoryDTO> GetCaseSubcategoryById(IEnumerable<int> ids);

		IEnumerable<CaseSubcategoryDTO> GetCaseSubcategoryByCategoryId(int id);

		/// <summary>
		/// Takes a category id together with a list of subcategory DTOs for it.
		/// </summary>
		void RefreshCategories(int caseCategoryId, IList<CaseSubcategoryDTO> subcategoryDtos);
	}
}
