/*
 * Exposes CPT code and test links by forwarding to a DAO, which is built from the connection
 * string and configuration and disposed with the service. GetActives narrows the DAO's full DTO
 * query to active rows. HasCptCodeChange compares a proposed list with a test's current links,
 * loaded through GetAllByTestId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes
{
    public class M2MBillingCptCodeTestService : IM2MBillingCptCodeTestService
    {
        private readonly IDAOM2MBillingCptCodeTest _dao;

        public M2MBillingCptCodeTestService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOM2MBillingCptCodeTest(connectionString, configuration);
        }

        public IQueryable<M2MBillingCptCodeTestDTO> GetAll()
        {
            return _dao.GetAllM2MBillingCptCodeTests();
        }

        public IQueryable<M2MBillingCptCodeTestDTO> GetActives()
        {
            // The Active filter is added to the DAO's query rather than run in memory, so it still
            // composes with any later filters.
            return _dao.GetAllM2MBillingCptCodeTests().Where(x => x.Active);
        }

        public IQueryable<M2MBillingCptCodeTestDTO> GetAllByTestId(int testId)
        {
            return _dao.GetAllM2MBillingCptCodeTestsByTestId(testId);
        }

        public IQueryable<M2MBillingCptCodeTest> GetAllEntities()
        {
            return _dao.GetAllM2MBillingCptCodeTestEntities();
        }

        public M2MBillingCptCodeTestDTO GetById(int id)
        {
            return _dao.GetByIdM2MBillingCptCodeTest(id);
        }

        public List<int> GetTestIdsByCptCodes(List<M2MBillingCptCodeTestDTO> m2m)
        {
            return _dao.GetTestIdsByCptCodes(m2m);
        }

        public void Insert(List<M2MBillingCptCodeTestDTO> t)
        {
            _dao.InsertM2MBillingCptCodeTest(t);
        }

        public void Update(List<M2MBillingCptCodeTestDTO> relations, int procedureId)
        {
            // Forwards relations and procedureId unchanged to the DAO's test-link update.
            _dao.UpdateM2MBillingCptCodeTest(relations, procedureId);
        }

        /// <summary>
        /// Uses the same rule as the procedure service: true if the counts differ or if the
        /// intersection, taken by DTO default equality and without duplicates, is smaller than
        /// m2ms. Example: current {A,B} and proposed {A,C} have equal counts, but the intersection
        /// is 1, so the result is true.
        /// </summary>
        public bool HasCptCodeChange(List<M2MBillingCptCodeTestDTO> m2ms, int testId)
        {
            var actualCptCodeProcedures = GetAllByTestId(testId).ToList();
            var cptCodeIntersection = actualCptCodeProcedures.Intersect(m2ms);

            if(m2ms.Count != actualCptCodeProcedures.Count || cptCodeIntersection.Count() != m2ms.Count) {
                return true;
            }

            return false;
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }
    }
}
