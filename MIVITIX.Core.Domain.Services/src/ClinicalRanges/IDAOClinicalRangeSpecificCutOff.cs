/*
 * Declares data access on the generic IDAO for ClinicalRangeSpecificCut. Its members named with
 * AlphaToxicology return ClinicalRangeSpecificCutOffDTO queries (all or active), and GetByTest
 * returns them for one test id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

namespace MIVITIX.Core.Domain.Services.ClinicalRanges
{
	public interface IDAOClinicalRangeSpecificCutOff : IDAO<ClinicalRangeSpecificCut>, IDisposable
	{
		IQueryable<ClinicalRangeSpecificCutOffDTO> GetAllClinicalRangeAlphaToxicology();

		IQueryable<ClinicalRangeSpecificCutOffDTO> GetActivesClinicalRangeAlphaToxicology();

		IEnumerable<ClinicalRangeSpecificCutOffDTO> GetByTest(int testId);
	}
}
