/*
 * Same shape as the procedure relation contract, applied to tests. It adds IService over
 * M2MBillingCptCodeTestDTO, DTO and entity IQueryables, a lookup by id, list-based insert and
 * update, and a call that maps relation DTOs to test ids.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes
{
    public interface IM2MBillingCptCodeTestService : IService<M2MBillingCptCodeTestDTO>, IDisposable
    {
        IQueryable<M2MBillingCptCodeTestDTO> GetAll();
        IQueryable<M2MBillingCptCodeTestDTO> GetAllByTestId(int testId);
        /// <summary>
        /// Exposes M2MBillingCptCodeTest domain entities, not DTOs, as a composable IQueryable.
        /// </summary>
        IQueryable<M2MBillingCptCodeTest> GetAllEntities();
        M2MBillingCptCodeTestDTO GetById(int id);
        void Insert(List<M2MBillingCptCodeTestDTO> t);
        void Update(List<M2MBillingCptCodeTestDTO> relations, int procedureId);
        List<int> GetTestIdsByCptCodes(List<M2MBillingCptCodeTestDTO> m2m);
    }
}
