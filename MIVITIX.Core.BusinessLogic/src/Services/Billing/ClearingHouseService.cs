/*
 * Forwards clearing house reads, inserts and updates to one DAOClearingHouse, which the
 * constructor builds from the connection string and SQL configuration. Collections come back as
 * IQueryable and run only when the caller enumerates them. Dispose releases the DAO, after which
 * the service must not be used.
 */
using System;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class ClearingHouseService : IClearingHouseService
    {
        /// <summary>
        /// The only data access object this service uses; it lives as long as the service and is
        /// released in Dispose.
        /// </summary>
        private readonly IDAOClearingHouse clearingHouseRepository;

        public ClearingHouseService(string connectionString, SqlConfiguration configuration)
        {
            clearingHouseRepository = new DAOClearingHouse(connectionString, configuration);
        }

        public IQueryable<BillingClearingHouse> GetAllEntities()
        {
            return clearingHouseRepository.GetAllClearingHousesEntities();
        }
        public IQueryable<ClearingHouseDTO> GetActives()
        {
            return clearingHouseRepository.GetActivesClearingHouses();
        }

        public IQueryable<ClearingHouseDTO> GetAll()
        {
            return clearingHouseRepository.GetAllClearingHouses();
        }

        public ClearingHouseDTO GetById(int id)
        {
            return clearingHouseRepository.GetByIdClearingHouse(id);
        }

        public int Insert(ClearingHouseDTO c)
        {
            return clearingHouseRepository.InsertClearingHouse(c);
        }

        public ClearingHouseDTO Update(ClearingHouseDTO c)
        {
            return clearingHouseRepository.UpdateClearingHouse(c);
        }

        /// <summary>
        /// Static, so callers can map entity queries to DTO queries without creating a service or
        /// opening a connection.
        /// </summary>
        public static Func<IQueryable<BillingClearingHouse>, IQueryable<ClearingHouseDTO>> Projection()
        {
            return DAOClearingHouse.Projection();
        }

        /// <summary>
        /// Any later call on this service goes to the disposed DAO.
        /// </summary>
        public void Dispose()
        {
            clearingHouseRepository?.Dispose();
        }
    }
}
