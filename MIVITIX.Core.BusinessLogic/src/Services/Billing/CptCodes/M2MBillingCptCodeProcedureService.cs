/*
 * Exposes CPT code and procedure links, mostly by forwarding to a DAO that is built from the
 * connection string and configuration and disposed with the service. Its own logic is
 * HasCptCodeChange. That method loads a procedure's current links through GetAllByProcedureId and
 * compares them with a proposed list. This tells a caller whether an update would change anything.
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
    public class M2MBillingCptCodeProcedureService : IM2MBillingCptCodeProcedureService
    {
        private readonly IDAOM2MBillingCptCodeProcedure m2mRepository;

        public M2MBillingCptCodeProcedureService(string connectionString, SqlConfiguration configuration)
        {
            m2mRepository = new DAOM2MBillingCptCodeProcedure(connectionString, configuration);
        }

        public IQueryable<M2MBillingCptCodeProcedureDTO> GetAll()
        {
            return m2mRepository.GetAllM2MBillingCptCodeProcedures();
        }

        public IQueryable<M2MBillingCptCodeProcedureDTO> GetActives()
        {
            return m2mRepository.GetActivesM2MBillingCptCodeProcedure();
        }

        public IQueryable<M2MBillingCptCodeProcedureDTO> GetAllByProcedureId(int procedureId)
        {
            return m2mRepository.GetAllM2MBillingCptCodeProceduresByProcedureId(procedureId);
        }

        public IQueryable<M2MBillingCptCodeProcedure> GetAllEntities()
        {
            return m2mRepository.GetAllM2MBillingCptCodeProcedureEntities();
        }

        public M2MBillingCptCodeProcedureDTO GetById(int id)
        {
            return m2mRepository.GetByIdM2MBillingCptCodeProcedure(id);
        }

        public List<int> GetProcedureIdsByCptCodes(List<M2MBillingCptCodeProcedureDTO> m2m)
        {
            return m2mRepository.GetProcedureIdsByCptCodes(m2m);
        }

        public void Insert(List<M2MBillingCptCodeProcedureDTO> t)
        {
            m2mRepository.InsertM2MBillingCptCodeProcedure(t);
        }

        public void Update(List<M2MBillingCptCodeProcedureDTO> relations, int procedureId)
        {
            m2mRepository.UpdateM2MBillingCptCodeProcedure(relations, procedureId);
        }

        /// <summary>
        /// Returns true when the counts differ or when not every proposed item matches a current
        /// one. Intersect uses the DTO's default equality and drops duplicates. Example: 3 current
        /// and 3 proposed items with 2 in common give an intersection of 2, not 3, so the result is
        /// true; identical lists give false.
        /// </summary>
        public bool HasCptCodeChange(List<M2MBillingCptCodeProcedureDTO> m2ms, int procedureId)
        {
            // ToList runs the query now, so Intersect and the counts work in memory.
            var actualCptCodeProcedures = GetAllByProcedureId(procedureId).ToList();
            var cptCodeIntersection = actualCptCodeProcedures.Intersect(m2ms);

            if (m2ms.Count != actualCptCodeProcedures.Count || cptCodeIntersection.Count() != m2ms.Count)
            {
                return true;
            }

            return false;
        }

        public void Dispose()
        {
            m2mRepository?.Dispose();
        }
    }
}
