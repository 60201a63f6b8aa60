/*
 * Adjusment code master data exposed as DTO and entity queries, with get by id, update returning a
 * DTO, and insert returning an int.
 */
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface IAdjusmentCodeService : IService<AdjusmentCodeDTO>, IDisposable
    {
        IQueryable<BillingAdjusmentCode> GetAllEntities();
        AdjusmentCodeDTO GetById(int id);
        AdjusmentCodeDTO Update(AdjusmentCodeDTO a);
        int Insert(AdjusmentCodeDTO a);

    }
}
