/*
 * Declares physician lookups and updates on top of IService<PhysicianDTO>, with DTO queries
 * alongside raw entity access through GetAllEntities. It also links a physician to orders,
 * destinations, clients and contacts through id lists.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry
{
    public interface IPhysicianService : IService<PhysicianDTO>, IDisposable
    {
        IQueryable<PhysicianDTO> GetAllByClient(int id);
        IEnumerable<PhysicianDTO> GetPhysicianByOrderId(int orderId);
        PhysicianDTO GetById(int id);
        IEnumerable<PhysicianDTO> GetById(IEnumerable<int> ids);
        IQueryable<Physician> GetAllEntities();
        /// <summary>
        /// The predicate targets PhysicianDTO, and the result stays an IQueryable that can be
        /// refined further.
        /// </summary>
        IQueryable<PhysicianDTO> Filter(Expression<Func<PhysicianDTO, bool>> filter);
        void AddPhysicianToOrders(IList<int> orderIds, IList<int> physicianIds);
        /// <summary>
        /// Takes arrays where AddPhysicianToOrders takes IList; both pair a set of order ids with a
        /// set of physician ids.
        /// </summary>
        void UpdatePhysicianOrders(int[] orderids, int[] physicianIds);
        IEnumerable<int> GetDestinations(int id);
        IEnumerable<int> GetClients(int id);
        IEnumerable<int> GetContacts(int id);
        string GetComments(int id);
        void SetComments(int id, string comment);
        void UpdateDestinations(int id, IEnumerable<int> destinationIds);
        void UpdateClient(int id, IEnumerable<int> clientIds);
        void UpdateContacts(int id, IEnumerable<int> contactIds);
        PhysicianDTO GetByNPI(string npi);
        int InsertPhysician(PhysicianDTO physician);
    }
}
