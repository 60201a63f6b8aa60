/*
 * Declares CPT code links for tests, parallel to the procedure links: entity and DTO queries,
 * insert and per-test update of link lists, and lookups between tests and links.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOM2MBillingCptCodeTest : IDAO<M2MBillingCptCodeTest>
    {
        IQueryable<M2MBillingCptCodeTest> GetAllM2MBillingCptCodeTestEntities();
        IQueryable<M2MBillingCptCodeTestDTO> GetAllM2MBillingCptCodeTests();
        IQueryable<M2MBillingCptCodeTestDTO> GetAllM2MBillingCptCodeTestsByTestId(int testId);
        M2MBillingCptCodeTestDTO GetByIdM2MBillingCptCodeTest(int id);
        void InsertM2MBillingCptCodeTest(List<M2MBillingCptCodeTestDTO> m);
        void UpdateM2MBillingCptCodeTest(List<M2MBillingCptCodeTestDTO> relations, int testId);
        List<int> GetTestIdsByCptCodes(List<M2MBillingCptCodeTestDTO> m2m);
        /// <summary>
        /// Takes a single test id; GetM2MByTestIds below takes a sequence of ids.
        /// </summary>
        IEnumerable<M2MBillingCptCodeTestDTO> GetByTestIds(int testId);
        IEnumerable<M2MBillingCptCodeTestDTO> GetM2MByTestIds(IEnumerable<int> testIds);
    }
}
