/*
 * Bill type master data exposed as DTO and entity queries, with get, update and insert, plus an
 * entity query for a set of ids. Disposal is inherited through IService.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface IBillTypeService : IService<BillTypeDTO>
    {
        IQueryable<BillingBillType> GetAllEntities();
        BillTypeDTO GetById(int id);
        BillTypeDTO Update(BillTypeDTO billTypeProjection);
        int Insert(BillTypeDTO billTypeProjection);
        IQueryable<BillingBillType> GetBillTypesMultiplePayers(HashSet<int> ids);
    }
}
