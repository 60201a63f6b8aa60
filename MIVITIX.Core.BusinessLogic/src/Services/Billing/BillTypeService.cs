/*
 * Exposes bill type reads and writes by forwarding every call to one DAOBillType, which the
 * constructor builds from the connection string and SQL configuration. Collection queries come
 * back as IQueryable, so filtering and execution happen when the caller enumerates them, not
 * inside this class. Comments, required info, travel fees and payers are each changed through
 * their own call keyed by bill type id. Dispose releases the DAO, so the service must not be used
 * after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{
    public class BillTypeService : IBillTypeService
    {
        /// <summary>
        /// The only data access object this service uses; it is created per service instance and
        /// released in Dispose.
        /// </summary>
        private readonly IDAOBillType _daoBillType;

        public BillTypeService(string connectionString, SqlConfiguration configuration)
        {
            _daoBillType = new DAOBillType(connectionString, configuration);
        }

        /// <summary>
        /// Returns raw entities rather than DTOs, for callers that compose their own queries or
        /// projections.
        /// </summary>
        public IQueryable<BillingBillType> GetAllEntities()
        {
            return _daoBillType.GetAllBillTypeEntities();
        }
        public IQueryable<BillTypeDTO> GetActives()
        {
            return _daoBillType.GetActivesBillTypes();
        }

        public IEnumerable<int> GetOrderIdsByBillTypeIds(IEnumerable<int> billTypeIds)
        {
            return _daoBillType.GetOrderIdsByBillTypeIds(billTypeIds);
        }

        public IQueryable<BillTypeDTO> GetAll()
        {
            return _daoBillType.GetAllBillTypes();
        }

        public BillTypeDTO GetById(int id)
        {
            return _daoBillType.GetByIdBillType(id);
        }

        /// <summary>
        /// Runs the synchronous lookup on a thread pool thread; if GetByIdBillType returns null,
        /// the task faults when RequiredInfo is read.
        /// </summary>
        public Task<RequiredInfoDTO> GetInfoRequiredByIdAsync(int id)
        {
            return Task.Run(() => _daoBillType.GetByIdBillType(id).RequiredInfo);
        }

        public BillTypeDTO GetCommentsById(int id)
        {
            return _daoBillType.GetCommentsById(id);
        }

        public int Insert(BillTypeDTO billTypeProjection)
        {
            return _daoBillType.InsertBillType(billTypeProjection);
        }

        public BillTypeDTO Update(BillTypeDTO billTypeProjection)
        {
            return _daoBillType.UpdateBillType(billTypeProjection);
        }

        public void UpdateComments(BillTypeDTO dto)
        {
            _daoBillType.UpdateComments(dto);
        }
        public BillTypeDTO GetByIdProjection(int id)
        {
            return _daoBillType.GetByIdProjection(id);
        }
        public IEnumerable<int> GetTravelFeesByBillTypeId(int billTypeId)
        {
            return _daoBillType.GetTravelFeesByBillTypeId(billTypeId);
        }

        public IEnumerable<int> GetPayersByBillTypeId(int billTypeId)
        {
            return _daoBillType.GetPayersByBillTypeId(billTypeId);
        }

        public void UpdateRequiredInfo(int billTypeId, BillTypeDTO model)
        {
            _daoBillType.UpdateRequiredInfo(billTypeId, model);
        }

        public void UpdateTravelFees(int billTypeId, BillTypeDTO model)
        {
            _daoBillType.UpdateTravelFees(billTypeId, model);
        }

        public void UpdatePayers(int billTypeId, BillTypeDTO model)
        {
            _daoBillType.UpdatePayers(billTypeId, model);
        }

        /// <summary>
        /// Static, so callers can map entity queries to DTO queries without an instance or a
        /// connection.
        /// </summary>
        public static Func<IQueryable<BillingBillType>, IQueryable<BillTypeDTO>> Projection()
        {
            return DAOBillType.Projection();
        }
        public static Func<IQueryable<BillingBillType>, IQueryable<BillTypeDTO>> GridProjection()
        {
            return DAOBillType.GridProjection();
        }

        /// <summary>
        /// The ids come in as a HashSet, so duplicates are already removed before the DAO sees
        /// them.
        /// </summary>
        public IQueryable<BillingBillType> GetBillTypesMultiplePayers(HashSet<int> ids)
        {
            return _daoBillType.GetBillTypesMultiplePayers(ids);
        }

        /// <summary>
        /// After this call, any further call on the service goes to a disposed DAO.
        /// </summary>
        public void Dispose()
        {
            _daoBillType?.Dispose();
        }
    }
}
