/*
 * Declares case category data access on the generic IDAO for CaseCategory. It returns
 * CaseCategoryDTO as composable queries (all or active) or by id, with an overload for several
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseCategories;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace MIVITIX.Core.Domain.Services.CaseCategories
{
	public interface IDAOCaseCategory : IDAO<CaseCategory>, IDisposable
	{
		IQueryable<CaseCategoryDTO> GetAllCaseCategories();

		IQueryable<CaseCategoryDTO> GetActiveCaseCategories();

		CaseCategoryDTO GetCaseCategoryById(int id);

		IEnumerable<CaseCategoryDTO> GetCaseCategoryById(IEnumerable<int> ids);
	}
}
