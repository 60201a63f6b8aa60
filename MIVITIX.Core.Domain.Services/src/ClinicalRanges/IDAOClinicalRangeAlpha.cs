/*
 * Declares alpha clinical range data access on the generic IDAO for ClinicalRangeAlpha. It returns
 * ClinicalRangeAlphaDTO as composable queries (all or active) or as an enumerable for one test id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Services.ClinicalRanges
{
	public interface IDAOClinicalRangeAlpha : IDAO<ClinicalRangeAlpha>, IDisposable
	{
		IQueryable<ClinicalRangeAlphaDTO> GetAllClinicalRangeAlpha();

		IQueryable<ClinicalRangeAlphaDTO> GetActivesClinicalRangeAlpha();

		IEnumerable<ClinicalRangeAlphaDTO> GetByTest(int testId);
	}
}
