/*
 * Disposable contract of CPT code reads and one update, almost all keyed by a single int
 * cptCodeId. It returns related test and price rule id lists, a bool result, and confirmatory
 * codes as CptCodeGridDTO items. A void update takes the code id together with other code ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes
{
    public interface ICptCodeServices : IDisposable
    {
        IQueryable<CptCodeDTO> GetFullyMappedEntities();
        IList<int> GetTestIdsByCptCode(int cptCodeId);
        IList<int> GetPriceRuleIdsByCptCode(int cptCodeId);
        bool ValidationForInactiveCptCode(int cptCodeId);
        IEnumerable<CptCodeGridDTO> GetConfirmatoryCptCodes(int cptCodeId);
        void UpdateConfirmatoryCptCodes(int cptCodeId, IEnumerable<int> cptCodeIds);
    }
}
