/*
 * Clearing house master data exposed as DTO and entity queries, with get by id, update returning
 * the DTO, and insert returning an int.
 */
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface IClearingHouseService : IService<ClearingHouseDTO>
    {
        IQueryable<BillingClearingHouse> GetAllEntities();
        ClearingHouseDTO GetById(int id);
        ClearingHouseDTO Update(ClearingHouseDTO c);
        int Insert(ClearingHouseDTO c);

    }
}
