/*
 * Declares delta check data access on the generic IDAO for DeltaCheck. It returns DeltaCheckDTO as
 * composable queries (all or active) or as an enumerable for one test id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.Domain.Data.Entities.Results;

namespace MIVITIX.Core.Domain.Services.DeltaChecks
{
	public interface IDAODeltaCheck : IDAO<DeltaCheck>, IDisposable
	{
		IQueryable<DeltaCheckDTO> GetAllDeltaChecks();

		IQueryable<DeltaCheckDTO> GetActiveDeltaChecks();

		IEnumerable<DeltaCheckDTO> GetByTest(int testId);
	}
}
