/*
 * Extends IService for CptCodeDTO with a lookup by id, an update and an insert on DTOs.
 * GetAllEntities differs from the rest because it exposes BillingCptCode domain entities, not
 * DTOs, as a composable IQueryable.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes
{
    public interface ICptCodeService : IService<CptCodeDTO>, IDisposable
    {
        IQueryable<BillingCptCode> GetAllEntities();
        CptCodeDTO GetById(int id);
        CptCodeDTO Update(CptCodeDTO cptCodeProjection);

        int Insert(CptCodeDTO cptCodeProjection);
    }
}
