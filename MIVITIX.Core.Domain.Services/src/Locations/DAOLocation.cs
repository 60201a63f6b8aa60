/*
 * Reads and edits locations together with their linked contacts, instruments, worksheets,
 * employees, departments and two separate physician lists, and returns them as query results or
 * lists of ids. Reads go through the static projections at the bottom, which map location rows to
 * LocationDTO inside the query. Each Update method loads the location by id and shrinks its
 * collection to the requested ids. It then loads the ids that are still missing with a second
 * data-access object built on the same context, and commits. SetComments follows the same load,
 * change, Update, BulkCommit sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Contacts;
using MIVITIX.Core.Domain.Services.Departments;
using MIVITIX.Core.Domain.Services.Employees;
using MIVITIX.Core.Domain.Services.Instrument;
using MIVITIX.Core.Domain.Services.Physicians;
using MIVITIX.Core.Domain.Services.Worksheets;
using System.Data.Entity;

namespace MIVITIX.Core.Domain.Services.Locations
{
    public class DAOLocation : DAO<Location>, IDAOLocation
    {
        /// <summary>
        /// Shares an existing unit of work, so changes made here commit together with the caller's
        /// other work on that context.
        /// </summary>
        public DAOLocation(EfUnitOfWork context) : base(context) { }

        public DAOLocation(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration) { }

        /// <summary>
        /// Returns raw entities rather than DTOs, for callers that need navigation properties or
        /// further composition.
        /// </summary>
        public IQueryable<Location> GetAllLocationEntities()
        {
            return base.GetAll();
        }
        public IQueryable<LocationDTO> GetActiveLocation()
        {
            // The projection is applied to a queryable, so only the Id, Active, Code and Name
            // columns are selected when the query runs.
            return Projection().Invoke(GetActives());
        }

        public IQueryable<LocationDTO> GetActiveLocationAllInfo()
        {
            // Uses the wider projection, which also flattens related city, state, zip, country and
            // active lab directors into each DTO.
            return FullProjection().Invoke(GetActives());
        }

        public IQueryable<LocationDTO> GetAllLocation()
        {
            return Projection().Invoke(GetAll());
        }

        public IEnumerable<int> GetContacts(int id)
        {
            // ToList materializes the ids, so the caller gets a snapshot that later collection
            // changes don't affect. If GetById returns null, the property access throws.
            return GetById(id).Contacts.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetInstruments(int id)
        {
            return GetById(id).Instruments.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetWorksheets(int id)
        {
            return GetById(id).Worksheets.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetEmployees(int id)
        {
            return GetById(id).Employees.Select(x=>x.Id).ToList();
        }

        public IEnumerable<int> GetDepartments(int id)
        {
            return GetById(id).Departments.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetPathologists(int id)
        {
            // The pathologist ids come from the Physicians collection, while GetPhysicians reads
            // LabDirectorPhysicians instead.
            return GetById(id).Physicians.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetPhysicians(int id)
        {
            return GetById(id).LabDirectorPhysicians.Select(x => x.Id).ToList();
        }

        public string GetComments(int id)
        {
            return GetById(id).Comment;
        }

        public void SetComments(int id, string comment)
        {
            var entity = GetById(id);
            entity.Comment = comment;
            // The change is only marked for update here and is not persisted until BulkCommit runs
            // on the next line.
            _context.Update(entity);
            _context.BulkCommit();
        }

        public void UpdateContacts(int id, IEnumerable<int> contactIds)
        {
            var entity = GetById(id);
            // Built on the same context so that the contacts it loads can be attached to this
            // entity within one unit of work.
            var dao = new DAOContact(_context);

            // Despite its name, this list holds the current contacts whose ids were requested, and
            // these are the ones kept.
            var toRemove = entity.Contacts.Where(x => contactIds.Contains(x.Id)).ToList();

            // Every current contact not in the kept list is detached. ToList copies the sequence
            // first, because removing from the collection while enumerating it would throw.
            foreach (var contactId in entity.Contacts.Except(toRemove).ToList())
            {
                entity.Contacts.Remove(contactId);
            }

            // Except yields distinct ids, so duplicates in the input are added once. For example,
            // with current {1,2,3} and requested {2,4}, 1 and 3 are removed, 2 is kept, and 4 is
            // loaded and added. An empty request clears the collection.
            var missing = contactIds.Except(toRemove.Select(x => x.Id)).ToList();
            
            // Only the missing ids are fetched, using the arguments false and 1000, so kept
            // contacts are not reloaded.
            foreach (var contact in dao.GetById(missing, false, 1000).ToList())
            {
                entity.Contacts.Add(contact);
            }
            
            _context.Update(entity);

            _context.BulkCommit();
        }
        
        public void UpdateInstruments(int id, IEnumerable<int> instrumentIds)
        {
            var entity = GetById(id);
            var dao = new DAOInstrument(_context);

            // Same keep-then-add pattern as UpdateContacts: this list holds the instruments that
            // stay.
            var toRemove = entity.Instruments.Where(x => instrumentIds.Contains(x.Id)).ToList();

            foreach (var instrument in entity.Instruments.Except(toRemove).ToList())
            {
                entity.Instruments.Remove(instrument);
            }

            // Requested ids not already linked; these are the only instruments loaded from the
            // second data-access object.
            var missing = instrumentIds.Except(toRemove.Select(x => x.Id)).ToList();

            foreach (var instrument in dao.GetById(missing, false, 1000).ToList())
            {
                entity.Instruments.Add(instrument);
            }

            _context.Update(entity);

            _context.BulkCommit();
        }

        public void UpdateWorksheets(int id, IEnumerable<int> worksheetIds)
        {
            var entity = GetById(id);
            var dao = new DAOWorksheet(_context);

            // Worksheets whose ids appear in the request are kept; all others are detached below.
            var toRemove = entity.Worksheets.Where(x => worksheetIds.Contains(x.Id)).ToList();

            foreach (var worksheet in entity.Worksheets.Except(toRemove).ToList())
            {
                entity.Worksheets.Remove(worksheet);
            }

            var missing = worksheetIds.Except(toRemove.Select(x => x.Id)).ToList();

            foreach (var worksheet in dao.GetById(missing, false, 1000).ToList())
            {
                entity.Worksheets.Add(worksheet);
            }

            _context.Update(entity);

            _context.BulkCommit();
        }

        public void UpdateEmployees(int id, IEnumerable<int> employeeIds)
        {
            var entity = GetById(id);
            var dao = new DAOEmployee(_context);

            // Employees named in the request stay linked; the rest are removed in the next loop.
            var toRemove = entity.Employees.Where(x => employeeIds.Contains(x.Id)).ToList();

            foreach (var employee in entity.Employees.Except(toRemove).ToList())
            {
                entity.Employees.Remove(employee);
            }

            // Requested employee ids not already linked, deduplicated by Except.
            var missing = employeeIds.Except(toRemove.Select(x=>x.Id)).ToList();

            foreach (var employee in dao.GetById(missing, false, 1000).ToList())
            {
                entity.Employees.Add(employee);
            }

            _context.Update(entity);

            _context.BulkCommit();
        }

        public void UpdateDepartment(int id, IEnumerable<int> departmentIds)
        {
            var entity = GetById(id);
            var dao = new DAODepartments(_context);

            // Departments named in departmentIds stay; the others are detached before missing ones
            // are added.
            var toRemove = entity.Departments.Where(x => departmentIds.Contains(x.Id)).ToList();

            foreach (var department in entity.Departments.Except(toRemove).ToList())
            {
                entity.Departments.Remove(department);
            }

            var missing = departmentIds.Except(toRemove.Select(x => x.Id)).ToList();

            foreach (var department in dao.GetById(missing, false, 1000).ToList())
            {
                entity.Departments.Add(department);
            }

            _context.Update(entity);

            _context.BulkCommit();
        }

        public void UpdatePathologist(int id, IEnumerable<int> physicianIds)
        {
            // Edits the Physicians collection, the same one GetPathologists reads.
            var entity = GetById(id);
            var dao = new DAOPhysician(_context);

            var toRemove = entity.Physicians.Where(x => physicianIds.Contains(x.Id)).ToList();

            foreach (var physician in entity.Physicians.Except(toRemove).ToList())
            {
                entity.Physicians.Remove(physician);
            }

            var missing = physicianIds.Except(toRemove.Select(x => x.Id)).ToList();

            foreach (var physician in dao.GetById(missing, false, 1000).ToList())
            {
                entity.Physicians.Add(physician);
            }

            _context.Update(entity);

            _context.BulkCommit();
        }

        public void UpdatePhysician(int id, IEnumerable<int> physicianIds)
        {
            // Edits LabDirectorPhysicians, not Physicians, although it also loads entities through
            // DAOPhysician.
            var entity = GetById(id);
            var dao = new DAOPhysician(_context);

            var toRemove = entity.LabDirectorPhysicians.Where(x => physicianIds.Contains(x.Id)).ToList();

            foreach (var physician in entity.LabDirectorPhysicians.Except(toRemove).ToList())
            {
                entity.LabDirectorPhysicians.Remove(physician);
            }

            var missing = physicianIds.Except(toRemove.Select(x => x.Id)).ToList();

            foreach (var physician in dao.GetById(missing, false, 1000).ToList())
            {
                entity.LabDirectorPhysicians.Add(physician);
            }

            _context.Update(entity);

            _context.BulkCommit();
        }


        #region Projection
        /// <summary>
        /// Returns a function rather than applying it, so callers can project any filtered Location
        /// queryable. The lambda in Select becomes an expression the query provider translates, so
        /// the DTO is built from selected columns only.
        /// </summary>
        public static Func<IQueryable<Location>, IQueryable<LocationDTO>> Projection()
        {
            return queryable => queryable.Select(l =>
                new LocationDTO
                {
                    Id = l.Id,
                    Active = l.Active,
                    Code = l.Code,
                    Name = l.Name
                });
        }

        public static Func<IQueryable<Location>, IQueryable<LocationDTO>> FullProjection()
        {
            // Related entities are reduced to one field each: city name, state USPCode, zip Code
            // and country ISOCode. Only active lab directors are included, and the two director
            // lists are each filtered by their own Active flag.
            return queryable => queryable.Select(l =>
                new LocationDTO
                {
                    Id = l.Id,
                    Active = l.Active,
                    CLIA = l.CLIA,
                    Code = l.Code,
                    Name = l.Name,
                    Address = l.Address,
                    City = l.City.Name,
                    State = l.State.USPCode,
                    ZipCode = l.ZipCode.Code,
                    ZipCodeExtra = l.ZipCodeExtra,
                    Phone = l.Phone,
                    Country = l.Country.ISOCode,
                    Fax = l.Fax,
                    LabDirectors = l.LabDirectors.Where(lbd=>lbd.Active).Select(lbd => new LabDirectorDTO
                    {
                        Id = lbd.Id,
                        FirstName = lbd.FirstName,
                        LastName = lbd.LastName
                    }).ToList(),
                    PhysicianLabDirectors = l.LabDirectorPhysicians.Where(lbd => lbd.Active).Select(lbd => new LabDirectorDTO
                    {
                        Id = lbd.Id,
                        FirstName = lbd.FirstName,
                        LastName = lbd.LastName
                    }).ToList()
                });
        }
        #endregion
    }
}
