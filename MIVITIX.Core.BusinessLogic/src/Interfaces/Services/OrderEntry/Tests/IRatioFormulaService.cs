/*
 * Manages ratio formulas through IService and checks whether linking the given child tests to a
 * ratio test would form a circular reference.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests
{
    public interface IRatioFormulaService : IService<RatioFormulaDTO>
    {
        bool CheckForCircularReference(int ratioTestId, IEnumerable<int> childTestIds);
    }
}
