/*
 * Declares titer clinical range data access on the generic IDAO for ClinicalRangeTiter. It returns
 * ClinicalRangeTiterDTO as composable queries (all or active) or as an enumerable for one test id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Services.ClinicalRanges
{
	public interface IDAOClinicalRangeTiter : IDAO<ClinicalRangeTiter>, IDisposable
	{
		IQueryable<ClinicalRangeTiterDTO> GetAllClinicalRangeTiter();

		IQueryable<ClinicalRangeTiterDTO> GetActivesClinicalRangeTiter();

		IEnumerable<ClinicalRangeTiterDTO> GetByTest(int testId);
	}
}
