/*
 * Reads departments and keeps their links to contacts, instruments, worksheets and employees in
 * step with lists of ids, on top of the generic DAO base and its unit of work `_context`. Queries
 * come back either as entities or as DepartmentDTO rows built by the shared Projection. The four
 * Update methods follow one pattern: load the department, drop linked items whose ids are not in
 * the given list, load and attach the missing ones through a second DAO that shares the same
 * `_context`, then Update and BulkCommit. Each write method commits on its own, so every call is a
 * separate save.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Contacts;
using MIVITIX.Core.Domain.Services.Employees;
using MIVITIX.Core.Domain.Services.Instrument;
using MIVITIX.Core.Domain.Services.Worksheets;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Departments
{
    public class DAODepartments : DAO<Department>, IDAODepartment
    {
        public DAODepartments(EfUnitOfWork context) : base(context)
        {

        }

        public DAODepartments(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {

        }

        public IQueryable<Department> GetAllDepartmentEntities()
        {
            return GetAll();
        }
        public IQueryable<DepartmentDTO> GetAllDepartment()
        {
            // Projection is applied to the IQueryable, so the Select stays part of the query and
            // is not run over loaded entities.
            return Projection()(GetAll());
        }

        public IQueryable<DepartmentDTO> GetActiveDepartment()
        {
            return Projection()(GetActives());
        }

        public IEnumerable<int> GetContacts(int id)
        {
            // ToList returns the ids as a fixed list taken at call time, not a lazy sequence over
            // the navigation collection.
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
            return GetById(id).Employees.Select(x => x.Id).ToList();
        }
        public string GetComments(int id)
        {
            return GetById(id).Comments;
        }

        public void SetComments(int id, string comment)
        {
            // Changes only Comments; the change is marked as an update and committed straight
            // away.
            var foo = GetById(id);
            foo.Comments = comment;
            _context.Update(foo);
            _context.BulkCommit();
        }
        public void UpdateContacts(int id, IEnumerable<int> contactIds)
        {
            var foo = GetById(id);

            // The contact DAO shares `_context`, so contacts it loads are tracked by the same unit
            // of work as the department they are attached to.
            var contactDAO = new DAOContact(_context);

            // Example: linked contacts {1,2,3} and contactIds {2,4} keep {2}, remove 1 and 3, then
            // add 4; an empty contactIds removes every contact and adds none.
            var contactsToKeep = foo.Contacts.Where(x => contactIds.Contains(x.Id)).ToList();
            // ToList takes a snapshot first, so removing items does not change the collection
            // while it is being enumerated.
            foreach (var contact in foo.Contacts.Except(contactsToKeep).ToList())
            {
                foo.Contacts.Remove(contact);
            }

            // Except returns distinct ids, so an id repeated in contactIds is only looked up once.
            var contactsToAdd = contactIds.Except(contactsToKeep.Select(x => x.Id)).ToList();
            foreach (var contact in contactDAO.GetById(contactsToAdd).ToList())
            {
                foo.Contacts.Add(contact);
            }
            // Update and BulkCommit run after both the removals and the additions, so they are
            // saved together.
            _context.Update(foo);
            _context.BulkCommit();
        }

        public void UpdateInstruments(int id, IEnumerable<int> instrumentIds)
        {
            var foo = GetById(id);

            var instrumentsDAO = new DAOInstrument(_context);

            // The same steps as UpdateContacts. `contactsToKeep` here holds instruments.
            var contactsToKeep = foo.Instruments.Where(x => instrumentIds.Contains(x.Id)).ToList();
            foreach (var contact in foo.Instruments.Except(contactsToKeep).ToList())
            {
                foo.Instruments.Remove(contact);
            }

            var instrumentsToAdd = instrumentIds.Except(contactsToKeep.Select(x => x.Id)).ToList();
            foreach (var instrument in instrumentsDAO.GetById(instrumentsToAdd).ToList())
            {
                foo.Instruments.Add(instrument);
            }
            _context.Update(foo);
            _context.BulkCommit();
        }

        public void UpdateWorksheets(int id, IEnumerable<int> worksheetIds)
        {
            var foo = GetById(id);

            var worksheetsDAO = new DAOWorksheet(_context);

            // Keeps worksheets whose ids are listed; the rest are removed below before the missing
            // ids are loaded and added.
            var worksheetsToKeep = foo.Worksheets.Where(x => worksheetIds.Contains(x.Id)).ToList();
            foreach (var worksheet in foo.Worksheets.Except(worksheetsToKeep).ToList())
            {
                foo.Worksheets.Remove(worksheet);
            }

            var worksheetsToAdd = worksheetIds.Except(worksheetsToKeep.Select(x => x.Id)).ToList();
            foreach (var worksheet in worksheetsDAO.GetById(worksheetsToAdd).ToList())
            {
                foo.Worksheets.Add(worksheet);
            }
            _context.Update(foo);
            _context.BulkCommit();
        }

        public void UpdateEmployees(int id, IEnumerable<int> employeeIds)
        {
            var foo = GetById(id);

            var employeesDAO = new DAOEmployee(_context);

            // Keeps employees whose ids are listed; the rest are removed below before the missing
            // ids are loaded and added.
            var employeesToKeep = foo.Employees.Where(x => employeeIds.Contains(x.Id)).ToList();
            foreach (var employee in foo.Employees.Except(employeesToKeep).ToList())
            {
                foo.Employees.Remove(employee);
            }

            var employeesToAdd = employeeIds.Except(employeesToKeep.Select(x => x.Id)).ToList();
            foreach (var employee in employeesDAO.GetById(employeesToAdd).ToList())
            {
                foo.Employees.Add(employee);
            }
            _context.Update(foo);
            _context.BulkCommit();
        }



        /// <summary>
        /// Static and returned as a Func over IQueryable, so GetAllDepartment and
        /// GetActiveDepartment share one mapping of Id, Active, Code and Name.
        /// </summary>
        public static Func<IQueryable<Department>, IQueryable<DepartmentDTO>> Projection()
        {
            return t => t.Select(l => new DepartmentDTO
            {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                Name = l.Name
            });
        }
    }
}
