/*
 * Exposes physician reads and writes for order entry, mostly by forwarding each call to a
 * DAOPhysician built from the same connection string and SqlConfiguration. Filter is the
 * exception: it queries through an Entity Framework unit of work and projects entities to
 * PhysicianDTO with AutoMapper. The constructor creates the DAO objects and the unit of work
 * together and Dispose releases them, so the IQueryable that Filter returns must be enumerated
 * before Dispose is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Orders;
using MIVITIX.Core.Domain.Services.Physicians;
using MIVITIX.Core.Projections;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry
{
    public class PhysicianService : IDisposable
    {
        
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IDAOPhysician _dao;
        
        private readonly IDAOOrder _daoOrder;
        /// <summary>
        /// Entity Framework unit of work that only Filter queries; the DAO-backed methods do not go
        /// through it.
        /// </summary>
        private readonly IUnitOfWork _context;

        public PhysicianService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _dao = new DAOPhysician(connectionString, configuration);
            _daoOrder = new DAOOrder(connectionString, configuration);
            _context = new EfUnitOfWork(_connectionString);
        }
        /// <summary>
        /// Releases both DAO objects and the unit of work; null-conditional calls skip any that are
        /// null.
        /// </summary>
        public void Dispose()
        {
            _dao?.Dispose();
            _daoOrder?.Dispose();
            _context?.Dispose();
        }
        public IQueryable<PhysicianDTO> GetActive()
        {
            return _dao.GetActivePhysicians();
        }

        public IQueryable<PhysicianDTO> GetAll()
        {
            return _dao.GetAllPhysicians();
        }

        public IQueryable<PhysicianDTO> GetAllByClient(int id)
        {
            return _dao.GetAllPhysiciansByClient(id);
        }

        public IQueryable<PhysicianDTO> GetPhysicianByOrderId(int orderId)
        {
            return _dao.GetAllPhysiciansByOrderId(orderId);
        }

        public PhysicianDTO GetById(int id)
        {
            return _dao.GetByIdPhysician(id);
        }

        /// <summary>
        /// Batch overload of GetById that hands the whole id set to the DAO in one call instead of
        /// one lookup per id.
        /// </summary>
        public IEnumerable<PhysicianDTO> GetById(IEnumerable<int> ids)
        {
            return _dao.GetByIdPhysician(ids);
        }

        public IQueryable<Physician> GetAllEntities()
        {
            return _dao.GetAllPhysicianEntities();
        }

        /// <summary>
        /// The predicate is applied after ProjectTo, so it is written against PhysicianDTO
        /// properties rather than the Physician entity, and AutoMapper's projection lets the
        /// provider translate it; nothing runs until the caller enumerates the result.
        /// </summary>
        public IQueryable<PhysicianDTO> Filter(Expression<Func<PhysicianDTO, bool>> filter)
        {
            return _context.GetRepository<Physician>()
                        .GetAll(true)
                        .ProjectTo<PhysicianDTO>(DataAccessMapper.Instance.ConfigurationProvider)
                        .Where(filter);
        }

        /// <summary>
        /// Passes both id lists straight to the DAO, which does the linking; this layer adds no
        /// checks for empty or duplicate ids.
        /// </summary>
        public void AddPhysicianToOrders(IList<int> orderIds, IList<int> physicianIds)
        {
            _dao.AddPhysicianToOrders(orderIds, physicianIds);
        }
        public void UpdatePhysicianOrders(int[]  orderids, int[] physicianIds)
        {
            _dao.UpdatePhysicianOrders(orderids, physicianIds);
        }


        public IEnumerable<int> GetDestinations(int id)
        {
            return _dao.GetDestinations(id);
        }

        public IEnumerable<int> GetClients(int id)
        {
            return _dao.GetClients(id);
        }

        public IEnumerable<int> GetContacts(int id)
        {
            return _dao.GetContacts(id);
        }

        public string GetComments(int id)
        {
            return _dao.GetComments(id);
        }

        public void SetComments(int id, string comment)
        {
            _dao.SetComments(id, comment);
        }

        public void UpdateDestinations(int id, IEnumerable<int> destinationIds)
        {
            _dao.UpdateDestinations(id, destinationIds);
        }

        public void UpdateClient(int id, IEnumerable<int> clientIds)
        {
            _dao.UpdateClient(id, clientIds);
        }

        public void UpdateContacts(int id, IEnumerable<int> contactIds)
        {
            _dao.UpdateContacts(id, contactIds);
        }

        /// <summary>
        /// Looks up a single physician by NPI, passing the string to the DAO unchanged.
        /// </summary>
        public PhysicianDTO GetByNPI(string npi)
        {
            return _dao.GetByNpi(npi);
        }

        /// <summary>
        /// Returns the int that the DAO insert produces; this layer does not change the DTO before
        /// passing it on.
        /// </summary>
        public int InsertPhysician(PhysicianDTO physician)
        {
            return _dao.InsertPhysician(physician);
        }
    }
}
