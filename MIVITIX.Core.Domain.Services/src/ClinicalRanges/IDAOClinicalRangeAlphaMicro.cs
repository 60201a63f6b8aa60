/*
 * Declares alpha-micro clinical range data access on the generic IDAO for ClinicalRangeAlphaMicro.
 * It returns ClinicalRangeAlphaMicroDTO as composable queries (all or active) or as an enumerable
 * for one test id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Services.ClinicalRanges
{
	public interface IDAOClinicalRangeAlphaMicro : IDAO<ClinicalRangeAlphaMicro>, IDisposable
	{
		IQueryable<ClinicalRangeAlphaMicroDTO> GetAllClinicalRangeAlphaMicro();

		IQueryable<ClinicalRangeAlphaMicroDTO> GetActivesClinicalRangeAlphaMicro();

		IEnumerable<ClinicalRangeAlphaMicroDTO> GetByTest(int testId);
	}
}
