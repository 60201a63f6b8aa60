/*
 * Reads and writes Destination records, returning them either as entities or as DestinationDTO
 * objects. The read methods build a base query (GetAll(false), GetActives, or one of those
 * narrowed by a caller's filter) and pass it through the function from Projection, so the DTO
 * mapping becomes part of the query itself. InsertDestination resolves each related id list from
 * the DTO to entities through repositories taken from the shared _context, then calls Insert.
 * UpdateDestination loads the entity by id and overwrites its scalar fields. It then reconciles
 * each of the six relation collections against the DTO's id lists before calling Update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using System.Data.Entity;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.Destinations {
    public class DAODestination : DAO<Destination>, IDAODestination {
        public DAODestination(EfUnitOfWork context) : base(context) { }

        public DAODestination(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        /// <summary>
        /// Returns a function rather than a finished query, so any IQueryable&lt;Destination&gt;
        /// source can be composed with the same mapping. Related entities are reduced to id
        /// sequences, and ContactInfo and StatusFormatted are computed values with no matching
        /// entity field.
        /// </summary>
        public static Func<IQueryable<Destination>, IQueryable<DestinationDTO>> Projection() {
            return l => l.Select(t => new DestinationDTO {
                Id = t.Id,
                Active = t.Active,
                DestinationName = t.DestinationName,
                DestinationType = t.Type,
                Email = t.Email,
                Fax = t.Fax,
                Code = t.Code,
                BaudRate = t.BaudRate,
                BrandName = t.BrandName,
                FailedTransmissionComments = t.FailedTransmissionComments,
                GeneralComments = t.GeneralComments,
                Model = t.Model,
                Serial = t.Serial,
                ShortName = t.ShortName,
                Clients = t.Clients.Select(i => i.Id),
                Contacts = t.Contacts.Select(i => i.Id),
                Employees = t.Employees.Select(i => i.Id),
                Employers = t.Employers.Select(i => i.Id),
                Orders = t.Orders.Select(i => i.Id),
                Physicians = t.Physicians.Select(i => i.Id),
                ContactInfo = string.IsNullOrEmpty(t.Fax) ? t.Email : t.Fax,
                StatusFormatted = t.Active ? "ACTIVE" : "INACTIVE"
            });
        }

        public IQueryable<DestinationDTO> GetAllDestination() {
            // Passes false to GetAll, unlike ExistByCode, which passes true.
            return Projection()(GetAll(false));
        }

        public IQueryable<DestinationDTO> GetActiveDestination() {
            return Projection()(GetActives());
        }

        public IQueryable<Destination> GetAllDestinationEntities() {
            return GetAll(false);
        }

        public DestinationDTO GetByIdDestination(int id) {
            // Unlike the list methods, this maps through the DestinationDTO constructor on the
            // loaded entity instead of through Projection.
            return new DestinationDTO(GetById(id));
        }

        public int InsertDestination(DestinationDTO dto) {
            var clientRepository = _context.GetRepository<Client>();
            var contactRepository = _context.GetRepository<Contact>();
            var employeeRepository = _context.GetRepository<Employee>();
            var employerRepository = _context.GetRepository<Employer>();
            var orderRepository = _context.GetRepository<Order>();
            var physicianRepository = _context.GetRepository<Physician>();

            // Active is set to true whatever the DTO carries, and the Id is copied from the DTO as
            // given.
            var entity = new Destination {
                Id = dto.Id,
                Active = true,
                DestinationName = dto.DestinationName,
                Type = dto.DestinationType,
                Email = dto.Email,
                Fax = dto.Fax,
                Code = dto.Code,
                BaudRate = dto.BaudRate,
                BrandName = dto.BrandName,
                FailedTransmissionComments = dto.FailedTransmissionComments,
                GeneralComments = dto.GeneralComments,
                Model = dto.Model,
                Serial = dto.Serial,
                ShortName = dto.ShortName
            };

            // A null id list leaves that relation unassigned. Otherwise each id costs one GetById
            // call, in list order, and a repeated id is looked up and added again.
            if (dto.Clients != null) {
                var clients = new List<Client>();
                foreach (var item in dto.Clients) { clients.Add(clientRepository.GetById(item)); }
                entity.Clients = clients;
            }
            if (dto.Contacts != null) {
                var contacts = new List<Contact>();
                foreach (var item in dto.Contacts) { contacts.Add(contactRepository.GetById(item)); }
                entity.Contacts = contacts;
            }
            if (dto.Employees != null) {
                var employees = new List<Employee>();
                foreach (var item in dto.Employees) { employees.Add(employeeRepository.GetById(item)); }
                entity.Employees = employees;
            }
            if (dto.Employers != null) {
                var employers = new List<Employer>();
                foreach (var item in dto.Employers) { employers.Add(employerRepository.GetById(item)); }
                entity.Employers = employers;
            }
            if (dto.Orders != null) {
                var orders = new List<Order>();
                foreach (var item in dto.Orders) { orders.Add(orderRepository.GetById(item)); }
                entity.Orders = orders;
            }
            if (dto.Physicians != null) {
                var physicians = new List<Physician>();
                foreach (var item in dto.Physicians) { physicians.Add(physicianRepository.GetById(item)); }
                entity.Physicians = physicians;
            }

            // The return value is whatever Id the entity holds once Insert has run.
            Insert(entity);
            return entity.Id;
        }

        /// <summary>
        /// Touches only the two comment fields. Every other column and every relation keeps its
        /// stored value.
        /// </summary>
        public void UpdateComments(DestinationDTO dto) {
            var entity = GetById(dto.Id);
            entity.GeneralComments = dto.GeneralComments;
            entity.FailedTransmissionComments = dto.FailedTransmissionComments;
            Update(entity);
        }

        public DestinationDTO UpdateDestination(DestinationDTO dto) {
            var entity = GetById(dto.Id);
            // A missing row for dto.Id surfaces as ArgumentNullException with the parameter name
            // "entity".
            if (entity == null) { throw new ArgumentNullException("entity"); }

            entity.Id = dto.Id;
            // Forced to true, so saving a destination through this method also makes it active
            // again.
            entity.Active = true;
            entity.DestinationName = dto.DestinationName;
            entity.Type = dto.DestinationType;
            entity.Email = dto.Email;
            entity.Fax = dto.Fax;
            entity.Code = dto.Code;
            entity.BaudRate = dto.BaudRate;
            entity.BrandName = dto.BrandName;
            entity.FailedTransmissionComments = dto.FailedTransmissionComments;
            entity.GeneralComments = dto.GeneralComments;
            entity.Model = dto.Model;
            entity.Serial = dto.Serial;
            entity.ShortName = dto.ShortName;

            // Unlike InsertDestination, these helpers read the DTO lists with no null check, so
            // every list must be non-null here. Update is called only after all six collections
            // have been reconciled.
            UpdateClient(entity, dto);
            UpdateContact(entity, dto);
            UpdateEmployee(entity, dto);
            UpdateEmployer(entity, dto);
            UpdateOrder(entity, dto);
            UpdatePhysicians(entity, dto);

            Update(entity);
            return new DestinationDTO(entity);
        }

        /// <summary>
        /// Makes entity.Clients match dto.Clients. For example, with stored ids {1,2,3} and DTO ids
        /// {2,3,4}: items keeps 2 and 3, client 1 is removed, existentIds becomes {4}, and client 4
        /// is fetched and added. The result is {2,3,4}.
        /// </summary>
        private void UpdateClient(Destination entity, DestinationDTO dto) {
            var repository = _context.GetRepository<Client>();
            var items = entity.Clients.Where(x => dto.Clients.Contains(x.Id)).ToList();

            // Except(items) is materialised with ToList first, so Remove does not change the
            // sequence that is being enumerated.
            foreach (var item in entity.Clients.Except(items).ToList()) { entity.Clients.Remove(item); }

            // Only ids not already present are fetched, in one GetById call over the whole list,
            // so clients that are kept are never reloaded.
            var existentIds = dto.Clients.Except(items.Select(x => x.Id)).ToList();
            foreach (var item in repository.GetById(existentIds, false, 1000).ToList()) { entity.Clients.Add(item); }
        }

        /// <summary>
        /// Applies the same keep, remove and add steps as UpdateClient to Contacts.
        /// </summary>
        private void UpdateContact(Destination entity, DestinationDTO dto) {
            var repository = _context.GetRepository<Contact>();
            var items = entity.Contacts.Where(x => dto.Contacts.Contains(x.Id)).ToList();

            foreach (var item in entity.Contacts.Except(items).ToList()) { entity.Contacts.Remove(item); }

            var existentIds = dto.Contacts.Except(items.Select(x => x.Id)).ToList();
            foreach (var item in repository.GetById(existentIds, false, 1000).ToList()) { entity.Contacts.Add(item); }
        }

        /// <summary>
        /// Applies the same keep, remove and add steps as UpdateClient to Employees.
        /// </summary>
        private void UpdateEmployee(Destination entity, DestinationDTO dto) {
            var repository = _context.GetRepository<Employee>();
            var items = entity.Employees.Where(x => dto.Employees.Contains(x.Id)).ToList();

            foreach (var item in entity.Employees.Except(items).ToList()) { entity.Employees.Remove(item); }

            var existentIds = dto.Employees.Except(items.Select(x => x.Id)).ToList();
            foreach (var item in repository.GetById(existentIds, false, 1000).ToList()) { entity.Employees.Add(item); }
        }

        /// <summary>
        /// Applies the same keep, remove and add steps as UpdateClient to Employers.
        /// </summary>
        private void UpdateEmployer(Destination entity, DestinationDTO dto) {
            var repository = _context.GetRepository<Employer>();
            var items = entity.Employers.Where(x => dto.Employers.Contains(x.Id)).ToList();

            foreach (var item in entity.Employers.Except(items).ToList()) { entity.Employers.Remove(item); }

            var existentIds = dto.Employers.Except(items.Select(x => x.Id)).ToList();
            foreach (var item in repository.GetById(existentIds, false, 1000).ToList()) { entity.Employers.Add(item); }
        }

        /// <summary>
        /// Applies the same keep, remove and add steps as UpdateClient to Orders, so an order
        /// missing from dto.Orders is detached from this destination.
        /// </summary>
        private void UpdateOrder(Destination entity, DestinationDTO dto) {
            var repository = _context.GetRepository<Order>();
            var items = entity.Orders.Where(x => dto.Orders.Contains(x.Id)).ToList();

            foreach (var item in entity.Orders.Except(items).ToList()) { entity.Orders.Remove(item); }

            var existentIds = dto.Orders.Except(items.Select(x => x.Id)).ToList();
            foreach (var item in repository.GetById(existentIds, false, 1000).ToList()) { entity.Orders.Add(item); }
        }

        /// <summary>
        /// Applies the same keep, remove and add steps as UpdateClient to Physicians.
        /// </summary>
        private void UpdatePhysicians(Destination entity, DestinationDTO dto) {
            var repository = _context.GetRepository<Physician>();
            var items = entity.Physicians.Where(x => dto.Physicians.Contains(x.Id)).ToList();

            foreach (var item in entity.Physicians.Except(items).ToList()) { entity.Physicians.Remove(item); }

            var existentIds = dto.Physicians.Except(items.Select(x => x.Id)).ToList();
            foreach (var item in repository.GetById(existentIds, false, 1000).ToList()) { entity.Physicians.Add(item); }
        }

        /// <summary>
        /// The filter is applied on top of GetActives, so inactive destinations are never returned
        /// even when they match.
        /// </summary>
        public IEnumerable<DestinationDTO> FilterBy(Expression<Func<Destination, bool>> filter) {
            return Projection()(GetActives().Where(filter));
        }

        /// <summary>
        /// Uses exact equality on Code over GetAll(true). It returns true as soon as any matching
        /// row exists.
        /// </summary>
        public bool ExistByCode(string code) {
            return GetAll(true).Any(x => x.Code == code);
        }

        /// <summary>
        /// Same as FilterBy except that it starts from GetAll(false) rather than GetActives.
        /// </summary>
        public IEnumerable<DestinationDTO> GetByFilter(Expression<Func<Destination, bool>> filter) {
            return Projection()(GetAll(false).Where(filter));
        }
    }
}
