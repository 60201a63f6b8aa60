/*
 * Reads and edits physician records through the generic DAO base and its unit-of-work context.
 * Read methods start from GetAll or GetActives, then pass through Projection, so mapping to
 * PhysicianDTO is part of the query and runs in the database. Write methods load an entity, change
 * one of its linked collections (orders, destinations, clients or contacts), and then commit
 * through the shared context; nothing is saved until that commit call. Sibling DAOs are built on
 * the same context, so the entities they return can be attached to this physician's collections.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Clients;
using MIVITIX.Core.Domain.Services.Contacts;
using MIVITIX.Core.Domain.Services.Destinations;
using MIVITIX.Core.Domain.Services.Extensions;


namespace MIVITIX.Core.Domain.Services.Physicians
{
    public class DAOPhysician : DAO<Data.Entities.OrderEntry.Physician>, IDAOPhysician
    {
        public DAOPhysician(EfUnitOfWork context) : base(context)
        {
        }

        public DAOPhysician(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        { 
        }

        /// <summary>
        /// The result is still an IQueryable, so callers can add filters or paging before the query
        /// runs.
        /// </summary>
        public IQueryable<PhysicianDTO> GetActivePhysicians()
        {
            return Projection()(GetActives());
        }

        public IQueryable<Physician> GetAllPhysicianEntities()
        {
            return GetAll();
        }

        public IQueryable<PhysicianDTO> GetAllPhysicians()
        {
            return Projection()(GetAll());
        }

        /// <summary>
        /// Matches physicians whose Clients collection holds the given id, so a physician with no
        /// linked clients never matches.
        /// </summary>
        public IQueryable<PhysicianDTO> GetAllPhysiciansByClient(int id)
        {
            return Projection()(GetAll().Where(x => x.Clients.Select(c => c.Id).Contains(id)));
        }

        public IQueryable<PhysicianDTO> GetAllPhysiciansByOrderId(int orderId)
        {
            return Projection()(GetAll(true).Where(x => x.Orders.Select(o => o.Id).Contains(orderId)));
        }

        /// <summary>
        /// Builds the DTO through its constructor from the loaded entity, not through Projection,
        /// so which fields get filled depends on that constructor.
        /// </summary>
        public PhysicianDTO GetByIdPhysician(int id)
        {
            return new PhysicianDTO(GetById(id));
        }

        public IEnumerable<PhysicianDTO> GetByIdPhysician(IEnumerable<int> ids)
        {
            return Projection()(GetById(ids));
        }

        /// <summary>
        /// No ordering is applied, so if several physicians share an NPI, which one is returned is
        /// not fixed. If none match, the result is null.
        /// </summary>
        public PhysicianDTO GetByNpi(string npi)
        {
            return Projection()(GetAll(true).Where(x => x.NPI == npi)).FirstOrDefault();
        }

        public IEnumerable<PhysicianDTO> Filter(Expression<Func<Physician, bool>> filter)
        {
            return Projection()(GetAll(true).Where(filter));
        }

        /// <summary>
        /// Static so that other queries can reuse the same mapping. Only these seven scalar fields
        /// are copied, and linked collections and Comments are left at their defaults.
        /// </summary>
        public static Func<IQueryable<Physician>, IQueryable<PhysicianDTO>> Projection()
        {
            return e => e.Select(l => new PhysicianDTO
            {
                Id = l.Id,
                Code = l.Code,
                NPI = l.NPI,
                FirstName = l.FirstName,
                LastName = l.LastName,
                Phone = l.Phone,
                Active = l.Active
            });
        }

        /// <summary>
        /// Same mapping as Projection but into ContactDTO, so the NPI is dropped.
        /// </summary>
        public static Func<IQueryable<Physician>, IQueryable<ContactDTO>> ProjectionContact()
        {
            return e => e.Select(l => new ContactDTO()
                          {
                              Id = l.Id,
                              Code = l.Code,
                              FirstName = l.FirstName,
                              LastName = l.LastName,
                              Phone = l.Phone,
                              Active = l.Active
                          });
        }

        /// <summary>
        /// Adds links without removing any. Only active orders and active physicians are used, and
        /// ids that match neither are skipped without error. Example: an order already linked to
        /// physicians {1,2}, with physicianIds {2,3}, gets Except = {3}, so only physician 3 is
        /// added and no duplicate link appears. Include loads each order's current physicians so
        /// that the Except sees them, and one BulkCommit saves every order together.
        /// </summary>
        public void AddPhysicianToOrders(IList<int> orderIds, IList<int> physicianIds)
        {
            var orders = _context.GetRepository<Order>().GetActives()
                .Include(x => x.Physicians)
                .Where(x=> orderIds.Contains(x.Id)).ToList();

            var physicians = _context.GetRepository<Physician>().GetActives()
                .Where(x => physicianIds.Contains(x.Id)).ToList();

            foreach (var order in orders)
            {
                var orderPhysicianIds = order.Physicians.Select(p => p.Id).ToList();
                var toAddPhysiciansIds = physicianIds.Except(orderPhysicianIds).ToList();

                if (toAddPhysiciansIds.Any())
                {
                    foreach (var p in physicians.Where(p => toAddPhysiciansIds.Contains(p.Id)).ToList())
                    {
                        order.Physicians.Add(p);
                    }
                }
            }
            _context.BulkCommit();
        }

        /// <summary>
        /// Each order is committed on its own, so if one order fails partway through, the orders
        /// before it stay changed.
        /// </summary>
        public void UpdatePhysicianOrders(int[] orderids, int[] physicianIds)
        {
            foreach (var orderid in orderids)
            {
                UpdateOrderPhysicians(orderid, physicianIds);
            }
        }

        /// <summary>
        /// Replaces the order's physician set: every current link is removed, then each physician
        /// returned for the ids is added. An empty id array leaves the order with no physicians.
        /// </summary>
        private void UpdateOrderPhysicians(int orderid, int[] orderingPhysiciansIds)
        {
            var repo = _context.GetRepository<Order>();
            var order = repo.GetById(orderid);
            var physicians = GetById(orderingPhysiciansIds);

            // The links are copied first because removing items from order.Physicians while
            // enumerating it would throw.
            var physiciansToRemove = new List<Data.Entities.OrderEntry.Physician>();
            physiciansToRemove.AddRange(order.Physicians);
            foreach (var ph in physiciansToRemove)
            {
                order.Physicians.Remove(ph);
            }

            foreach (var ph in physicians)
            {
                order.Physicians.Add(ph);
            }
            repo.Update(order);
            repo.Commit();
        }

        /// <summary>
        /// Loads the physician entity and reads the navigation collection. ToList runs the read now
        /// rather than leaving it deferred.
        /// </summary>
        public IEnumerable<int> GetDestinations(int id)
        {
            return GetById(id).Destinations.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetClients(int id)
        {
            return GetById(id).Clients.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetContacts(int id)
        {
            return GetById(id).Contacts.Select(x => x.Id).ToList();
        }

        public string GetComments(int id)
        {
            return GetById(id).Comments;
        }

        public void SetComments(int id, string comment)
        {
            var entity = GetById(id);

            entity.Comments = comment;

            _context.Update(entity);
            _context.BulkCommit();
        } 

        /// <summary>
        /// destintionsToRemove actually holds the links to keep: destinations already linked whose
        /// id is in destinationIds. Example: linked {1,2}, requested {2,5}; the kept set is {2}, 1
        /// is removed, and 5 is fetched and added. An empty request removes every link.
        /// </summary>
        public void UpdateDestinations(int id, IEnumerable<int> destinationIds)
        { 
            var entity = GetById(id);
            var dao = new DAODestination(_context);
            var destintionsToRemove = entity.Destinations
                .Where(x => destinationIds.Contains(x.Id)).ToList();

            // ToList takes a snapshot so that removing items does not change the collection being
            // enumerated.
            foreach (var destToRemove in entity.Destinations.Except(destintionsToRemove).ToList())
            {
                entity.Destinations.Remove(destToRemove);
            }

            var destinationIdsToAdd = destinationIds.Except(destintionsToRemove.Select(x => x.Id)).ToList();
            foreach (var destToAdd in dao.GetById(destinationIdsToAdd).ToList())
            {
                entity.Destinations.Add(destToAdd);
            }
            _context.Update(entity);
            _context.BulkCommit();
        }

        /// <summary>
        /// Same keep, remove and add pattern as UpdateDestinations, applied to clients: afterwards
        /// the links match clientIds, as far as DAOClient returns them.
        /// </summary>
        public void UpdateClient(int id, IEnumerable<int> clientIds)
        { 
            var entity = GetById(id);
            var dao = new DAOClient(_context);

            var clientsToRemove = entity.Clients.Where(x => clientIds.Contains(x.Id)).ToList();

            foreach (var clientToRemove in entity.Clients.Except(clientsToRemove).ToList())
            {
                entity.Clients.Remove(clientToRemove);
            }

            // Only ids not already linked are fetched, so existing links are not added twice.
            var clientIdsToAdd = clientIds.Except(clientsToRemove.Select(x => x.Id)).ToList();
            foreach (var clientToAdd in dao.GetById(clientIdsToAdd).ToList())
            {
                entity.Clients.Add(clientToAdd);
            }
            _context.Update(entity);
            _context.BulkCommit();
        }

        /// <summary>
        /// Same pattern again for contacts, with DAOContact supplying the entities to add.
        /// </summary>
        public void UpdateContacts(int id, IEnumerable<int> contactIds)
        {
            var entity = GetById(id);
            var dao = new DAOContact(_context);

            var contactsToRemove = entity.Contacts.Where(x => contactIds.Contains(x.Id)).ToList();

            foreach (var contactToRemove in entity.Contacts.Except(contactsToRemove).ToList())
            {
                entity.Contacts.Remove(contactToRemove);
            }

            var contactIdsToAdd = contactIds.Except(contactsToRemove.Select(x => x.Id)).ToList();
            foreach (var contactToAdd in dao.GetById(contactIdsToAdd).ToList())
            {
                entity.Contacts.Add(contactToAdd);
            }
            _context.Update(entity);
            _context.BulkCommit();
        }

        /// <summary>
        /// Only four fields are set. Phone, Active and the other DTO values are not copied. Trim
        /// and ToUpper are called on the names, so a null FirstName or LastName throws before
        /// anything is saved.
        /// </summary>
        public int InsertPhysician(PhysicianDTO dto)
        {
            var physician = new Physician
            {
                LastName = dto.LastName.Trim().ToUpper(),
                FirstName = dto.FirstName.Trim().ToUpper(),
                NPI = dto.NPI ,
                Code =  Extensions.Random.GenerateCode<Physician>(_context, 10)
            };

            _context.Insert(physician);
            _context.Commit();

            // The Id is read after Commit, once saving the new entity has filled it in.
            return physician.Id;
        }
    }
}
