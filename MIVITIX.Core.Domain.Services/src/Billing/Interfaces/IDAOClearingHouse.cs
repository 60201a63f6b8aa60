/*
 * Declares clearing house data access in the common master-file shape: an entity query, DTO
 * queries for all and active records, fetch by id, insert returning an int and update returning
 * the DTO.
 */
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOClearingHouse : IDAO<BillingClearingHouse>
    {
        IQueryable<BillingClearingHouse> GetAllClearingHousesEntities();
        IQueryable<ClearingHouseDTO> GetAllClearingHouses();
        IQueryable<ClearingHouseDTO> GetActivesClearingHouses();
        ClearingHouseDTO GetByIdClearingHouse(int id);
        int InsertClearingHouse(ClearingHouseDTO c);
        ClearingHouseDTO UpdateClearingHouse(ClearingHouseDTO c);
    }
}
