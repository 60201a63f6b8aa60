/*
 * Reads and edits Contact records and the links from each contact to employers, physicians,
 * patients, clients, attorneys, salesmen, reference labs, locations and departments. List reads
 * come from the base DAO's GetAll or GetActives, and the listing methods pass them through the
 * shared static Projection to get ContactDTO queries. Each Update method follows the same steps:
 * it loads the contact by id, builds a DAO for the linked type on the same _context, removes links
 * whose ids are absent from the given set, and adds entities for ids not yet linked. It then calls
 * Update and BulkCommit, so every change method saves at once.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Services.Attorneys;
using MIVITIX.Core.Domain.Services.Clients;
using MIVITIX.Core.Domain.Services.Departments;
using MIVITIX.Core.Domain.Services.Employers;
using MIVITIX.Core.Domain.Services.Locations;
using MIVITIX.Core.Domain.Services.Patients;
using MIVITIX.Core.Domain.Services.Physicians;
using MIVITIX.Core.Domain.Services.ReferenceLab;
using MIVITIX.Core.Domain.Services.Salesman;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;

#endregion

namespace MIVITIX.Core.Domain.Services.Contacts
{
    /// <summary>
    /// Extends the generic DAO for Contact, so GetById, GetAll, GetActives and the _context field
    /// all come from the base class.
    /// </summary>
    public class DAOContact : DAO<Contact>, IDAOContact
    {
        public DAOContact(EfUnitOfWork context) : base(context)
        {
        }

        /// <summary>
        /// Passes a connection string and configuration to the base class instead of an existing
        /// EfUnitOfWork, so this instance does not share an external context.
        /// </summary>
        public DAOContact(string connectionString, SqlConfiguration configuration) : base(
            connectionString, configuration)
        {
        }

        /// <summary>
        /// Hands back the base query of full Contact entities with no projection, so callers can
        /// compose filters before anything runs.
        /// </summary>
        public IQueryable<Contact> GetAllContactEntities()
        {
            return GetAll();
        }

        public IQueryable<ContactDTO> GetAllContacts()
        {
            // Projection() returns a function, and calling it on GetAll() wraps the query in a
            // Select, so the result is still an unexecuted query that only asks for the six
            // ContactDTO fields.
            return Projection()(GetAll());
        }

        public IQueryable<ContactDTO> GetActiveContacts()
        {
            // Same projection as GetAllContacts, but over the base class's GetActives query.
            return Projection()(GetActives());
        }

        public string GetComments(int id)
        {
            // Dereferences the GetById result directly, and the returned comment text may itself
            // be null.
            return GetById(id).Comments;
        }

        public IEnumerable<int> GetEmployers(int id)
        {
            // ToList turns the ids into a list before returning, so callers get a fixed snapshot
            // instead of a live view of the navigation collection.
            return GetById(id).Employers.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetPhysicians(int id)
        {
            return GetById(id).Physicians.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetPatients(int id)
        {
            return GetById(id).Patients.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetClients(int id)
        {
            return GetById(id).Clients.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetAttorneys(int id)
        {
            return GetById(id).Attorneys.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetSalesmen(int id)
        {
            return GetById(id).Salesmen.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetReferenceLabs(int id)
        {
            return GetById(id).ReferenceLaboratories.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetLocations(int id)
        {
            return GetById(id).Locations.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetDepartments(int id)
        {
            return GetById(id).Departments.Select(x => x.Id).ToList();
        }

        public void SetComments(int id, string comment)
        {
            // The new comment is written to the tracked entity and saved at once through Update
            // and BulkCommit, so no separate save call is needed.
            Contact contact = GetById(id);
            contact.Comments = comment;
            _context.Update(contact);
            _context.BulkCommit();
        }

        /// <summary>
        /// Makes the contact's employer set equal employerIds. For example, with employers 1, 2 and
        /// 3 linked and employerIds of 2, 3 and 5, the common list is 2 and 3, employer 1 is
        /// removed, and 5 is loaded and added. An empty employerIds removes every link. employerIds
        /// is enumerated once for each existing employer and again in Except.
        /// </summary>
        public void UpdateEmployer(int id, IEnumerable<int> employerIds)
        {
            Contact contact = GetById(id);
            // Built on the same _context, so the employers it loads are added to the contact
            // through the context that commits them.
            DAOEmployer daoEmployers = new DAOEmployer(_context);

            List<Data.Entities.LabManagement.Employer>
                commonEmployers = contact.Employers.Where(x => employerIds.Contains(x.Id)).ToList();
            // Except is copied with ToList before the loop because removing items from
            // contact.Employers while enumerating it directly would throw
            // InvalidOperationException.
            foreach (Data.Entities.LabManagement.Employer item in contact.Employers.Except(commonEmployers).ToList())
            {
                contact.Employers.Remove(item);
            }

            // Except yields distinct values, so duplicate ids in employerIds cause only one add
            // attempt. Ids already linked are left out, so the lookup only runs for new links.
            List<int> employers = employerIds.Except(commonEmployers.Select(x => x.Id)).ToList();
            foreach (Data.Entities.LabManagement.Employer item in daoEmployers.GetById(employers).ToList())
            {
                contact.Employers.Add(item);
            }

            // Both calls run even when nothing changed, so a no-op update still goes through a
            // commit.
            _context.Update(contact);
            _context.BulkCommit();
        }

        /// <summary>
        /// Same remove-then-add sync as UpdateEmployer, applied to contact.Physicians with entities
        /// loaded through DAOPhysician.
        /// </summary>
        public void UpdatePhysician(int id, IEnumerable<int> physicianIds)
        {
            Contact contact = GetById(id);
            DAOPhysician daoPhysicians = new DAOPhysician(_context);

            List<Data.Entities.OrderEntry.Physician>
                commonPhysicians = contact.Physicians.Where(x => physicianIds.Contains(x.Id)).ToList();
            // Copied with ToList so removing physicians does not change the collection being
            // enumerated.
            foreach (Data.Entities.OrderEntry.Physician item in contact.Physicians.Except(commonPhysicians).ToList())
            {
                contact.Physicians.Remove(item);
            }

            List<int> physicians = physicianIds.Except(commonPhysicians.Select(x => x.Id)).ToList();
            foreach (Data.Entities.OrderEntry.Physician item in daoPhysicians.GetById(physicians).ToList())
            {
                contact.Physicians.Add(item);
            }

            _context.Update(contact);
            _context.BulkCommit();
        }

        /// <summary>
        /// Same sync pattern, applied to contact.Patients with entities loaded through DAOPatient
        /// on the shared context.
        /// </summary>
        public void UpdatePatient(int id, IEnumerable<int> patientIds)
        {
            Contact contact = GetById(id);
            DAOPatient daoPatients = new DAOPatient(_context);

            List<Data.Entities.OrderEntry.Patients.Patient>
                commonPatients = contact.Patients.Where(x => patientIds.Contains(x.Id)).ToList();
            foreach (Data.Entities.OrderEntry.Patients.Patient item in contact.Patients.Except(commonPatients).ToList())
            {
                contact.Patients.Remove(item);
            }

            List<int> patients = patientIds.Except(commonPatients.Select(x => x.Id)).ToList();
            foreach (Data.Entities.OrderEntry.Patients.Patient item in daoPatients.GetById(patients).ToList())
            {
                contact.Patients.Add(item);
            }

            _context.Update(contact);
            _context.BulkCommit();
        }

        /// <summary>
        /// Same sync pattern, applied to contact.Clients. An empty clientIds clears every client
        /// link before the commit.
        /// </summary>
        public void UpdateClient(int id, IEnumerable<int> clientIds)
        {
            Contact contact = GetById(id);
            DAOClient daoClients = new DAOClient(_context);

            List<Data.Entities.OrderEntry.Clients.Client>
                commonClients = contact.Clients.Where(x => clientIds.Contains(x.Id)).ToList();
            foreach (Data.Entities.OrderEntry.Clients.Client item in contact.Clients.Except(commonClients).ToList())
            {
                contact.Clients.Remove(item);
            }

            List<int> clients = clientIds.Except(commonClients.Select(x => x.Id)).ToList();
            foreach (Data.Entities.OrderEntry.Clients.Client item in daoClients.GetById(clients).ToList())
            {
                contact.Clients.Add(item);
            }

            _context.Update(contact);
            _context.BulkCommit();
        }

        /// <summary>
        /// Same sync pattern, applied to contact.Attorneys with entities loaded through
        /// DAOAttorney.
        /// </summary>
        public void UpdateAttorney(int id, IEnumerable<int> attorneyIds)
        {
            Contact contact = GetById(id);
            DAOAttorney daoAttorneys = new DAOAttorney(_context);

            List<Data.Entities.Common.ResponsibleParties.Attorney>
                commonAttorneys = contact.Attorneys.Where(x => attorneyIds.Contains(x.Id)).ToList();
            foreach (Data.Entities.Common.ResponsibleParties.Attorney item in contact.Attorneys.Except(commonAttorneys).ToList())
            {
                contact.Attorneys.Remove(item);
            }

            List<int> attorneys = attorneyIds.Except(commonAttorneys.Select(x => x.Id)).ToList();
            foreach (Data.Entities.Common.ResponsibleParties.Attorney item in daoAttorneys.GetById(attorneys).ToList())
            {
                contact.Attorneys.Add(item);
            }

            _context.Update(contact);
            _context.BulkCommit();
        }

        /// <summary>
        /// Same sync pattern, applied to contact.Salesmen. Salesmen already linked and still listed
        /// stay untouched and are not fetched again.
        /// </summary>
        public void UpdateSalesman(int id, IEnumerable<int> salesmanIds)
        {
            Contact contact = GetById(id);
            DAOSalesman daoSalesmen = new DAOSalesman(_context);

            List<Data.Entities.LabManagement.Salesmen.Salesman>
                commonSalesmen = contact.Salesmen.Where(x => salesmanIds.Contains(x.Id)).ToList();
            foreach (Data.Entities.LabManagement.Salesmen.Salesman item in contact.Salesmen.Except(commonSalesmen).ToList())
            {
                contact.Salesmen.Remove(item);
            }

            List<int> salesmen = salesmanIds.Except(commonSalesmen.Select(x => x.Id)).ToList();
            foreach (Data.Entities.LabManagement.Salesmen.Salesman item in daoSalesmen.GetById(salesmen).ToList())
            {
                contact.Salesmen.Add(item);
            }

            _context.Update(contact);
            _context.BulkCommit();
        }

        /// <summary>
        /// Same sync pattern, applied to the ReferenceLaboratories collection with entities loaded
        /// through DAOReferenceLab.
        /// </summary>
        public void UpdateReferenceLab(int id, IEnumerable<int> referenceLabIds)
        {
            Contact contact = GetById(id);
            DAOReferenceLab daoReferenceLabs = new DAOReferenceLab(_context);

            List<Data.Entities.Vendors.ReferenceLabs.ReferenceLaboratory>
                commonReferenceLabs = contact.ReferenceLaboratories.Where(x => referenceLabIds.Contains(x.Id)).ToList();
            foreach (Data.Entities.Vendors.ReferenceLabs.ReferenceLaboratory item in
                     contact.ReferenceLaboratories.Except(commonReferenceLabs).ToList())
            {
                contact.ReferenceLaboratories.Remove(item);
            }

            // Only lab ids not already linked go to DAOReferenceLab.GetById, so existing links are
            // never added a second time.
            List<int> referenceLabs = referenceLabIds.Except(commonReferenceLabs.Select(x => x.Id))
                                                     .ToList();
            foreach (Data.Entities.Vendors.ReferenceLabs.ReferenceLaboratory item in daoReferenceLabs.GetById(referenceLabs).ToList())
            {
                contact.ReferenceLaboratories.Add(item);
            }

            _context.Update(contact);
            _context.BulkCommit();
        }

        /// <summary>
        /// Same sync pattern, applied to contact.Locations with entities loaded through
        /// DAOLocation.
        /// </summary>
        public void UpdateLocation(int id, IEnumerable<int> locationIds)
        {
            Contact contact = GetById(id);
            DAOLocation daoLocations = new DAOLocation(_context);

            List<Data.Entities.LabManagement.Location>
                commonLocations = contact.Locations.Where(x => locationIds.Contains(x.Id)).ToList();
            foreach (Data.Entities.LabManagement.Location item in contact.Locations.Except(commonLocations).ToList())
            {
                contact.Locations.Remove(item);
            }

            List<int> locations = locationIds.Except(commonLocations.Select(x => x.Id)).ToList();
            foreach (Data.Entities.LabManagement.Location item in daoLocations.GetById(locations).ToList())
            {
                contact.Locations.Add(item);
            }

            _context.Update(contact);
            _context.BulkCommit();
        }

        /// <summary>
        /// Same sync pattern, applied to contact.Departments. The loader here is DAODepartments,
        /// built on the same _context as the others.
        /// </summary>
        public void UpdateDepartment(int id, IEnumerable<int> departmentIds)
        {
            Contact contact = GetById(id);
            DAODepartments daoDepartments = new DAODepartments(_context);

            List<Data.Entities.LabManagement.Department>
                commonDepartments = contact.Departments.Where(x => departmentIds.Contains(x.Id)).ToList();
            foreach (Data.Entities.LabManagement.Department item in contact.Departments.Except(commonDepartments).ToList())
            {
                contact.Departments.Remove(item);
            }

            List<int> departments = departmentIds.Except(commonDepartments.Select(x => x.Id)).ToList();
            foreach (Data.Entities.LabManagement.Department item in daoDepartments.GetById(departments).ToList())
            {
                contact.Departments.Add(item);
            }

            // The last step, as in every Update method, saves the removals and additions together
            // in one commit.
            _context.Update(contact);
            _context.BulkCommit();
        }

        /// <summary>
        /// Returned as a function instead of a finished query so it can wrap any Contact query, as
        /// both GetAllContacts and GetActiveContacts do. The lambda uses a plain object
        /// initializer, which the query provider can translate, so the DTO is filled from the
        /// selected columns only.
        /// </summary>
        public static Func<IQueryable<Contact>, IQueryable<ContactDTO>> Projection()
        {
            return m => m.Select(l => new ContactDTO
            {
                Id = l.Id,
                Code = l.Code,
                LastName = l.LastName,
                FirstName = l.FirstName,
                Phone = l.Phone,
                Active = l.Active
            });
        }
    }
}
