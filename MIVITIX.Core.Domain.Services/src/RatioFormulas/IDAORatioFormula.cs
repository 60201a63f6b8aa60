/*
 * Declares queries that return RatioFormulaDTO for all or active formulas and for a given test id.
 * The generic base type is the RatioFormulaItemTest entity.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Services.RatioFormulas
{
    public interface IDAORatioFormula : IDAO<RatioFormulaItemTest>
    {
	    IQueryable<RatioFormulaDTO> GetAllRatioFormula();

	    IQueryable<RatioFormulaDTO> GetActiveRatioFormula();

	    /// <summary>
	    /// Returns an IEnumerable rather than an IQueryable like the two queries above.
	    /// </summary>
	    IEnumerable<RatioFormulaDTO> GetRatioFormulaByTest(int testId);

		IEnumerable<RatioFormulaDTO> GetRatioFormulaByItemTest(int testId);
    }
}
