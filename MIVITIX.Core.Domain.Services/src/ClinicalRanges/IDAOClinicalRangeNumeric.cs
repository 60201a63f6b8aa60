/*
 * Declares numeric clinical range data access on the generic IDAO for ClinicalRangeNumeric. It
 * returns ClinicalRangeNumericDTO as composable queries (all or active) or as an enumerable for
 * one test id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Services.ClinicalRanges
{
	public interface IDAOClinicalRangeNumeric : IDAO<ClinicalRangeNumeric>, IDisposable
	{
		IQueryable<ClinicalRangeNumericDTO> GetAllClinicalRangeNumeric();

		IQueryable<ClinicalRangeNumericDTO> GetActivesClinicalRangeNumeric();

		IEnumerable<ClinicalRangeNumericDTO> GetByTest(int testId);
	}
}
