/*
 * Declares open clinical range data access on the generic IDAO for ClinicalRangeOpen. It returns
 * ClinicalRangeOpenDTO as composable queries (all or active) or as an enumerable for one test id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Services.ClinicalRanges
{
	public interface IDAOClinicalRangeOpen : IDAO<ClinicalRangeOpen>, IDisposable
	{
		IQueryable<ClinicalRangeOpenDTO> GetAllClinicalRangeOpen();

		IQueryable<ClinicalRangeOpenDTO> GetActivesClinicalRangeOpen();

		IEnumerable<ClinicalRangeOpenDTO> GetByTest(int testId);
	}
}
