/*
 * Extends IService for M2MBillingCptCodeProcedureDTO with DTO and entity IQueryables, a lookup by
 * id, and insert and update calls that take lists. GetProcedureIdsByCptCodes takes a list of
 * relation DTOs and returns procedure ids as a List<int>.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes
{
    public interface IM2MBillingCptCodeProcedureService : IService<M2MBillingCptCodeProcedureDTO>, IDisposable
    {
        IQueryable<M2MBillingCptCodeProcedureDTO> GetAll();
        IQueryable<M2MBillingCptCodeProcedureDTO> GetAllByProcedureId(int procedureId);
        /// <summary>
        /// Returns M2MBillingCptCodeProcedure domain entities, not DTOs, as an IQueryable.
        /// </summary>
        IQueryable<M2MBillingCptCodeProcedure> GetAllEntities();
        M2MBillingCptCodeProcedureDTO GetById(int id);
        void Insert(List<M2MBillingCptCodeProcedureDTO> t);
        void Update(List<M2MBillingCptCodeProcedureDTO> relations, int procedureId);
        List<int> GetProcedureIdsByCptCodes(List<M2MBillingCptCodeProcedureDTO> m2m);
    }
}
