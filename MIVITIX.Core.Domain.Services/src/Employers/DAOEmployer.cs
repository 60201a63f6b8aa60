/*
 * Provides data access for employer records on top of the generic DAO base: queries that map
 * employers into lightweight DTOs, and edits to an employer's comments and contact list.
 * Projections are returned as functions over IQueryable, so the Select becomes part of the query
 * before it runs. Writes load the employer by id, change it, then call Update and BulkCommit on
 * the shared unit of work.
 */
using System.Collections.Generic;
using System.Data.Entity.Core.EntityClient;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Services.Patients.ContactAttorney;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employers;

namespace MIVITIX.Core.Domain.Services.Employers
{
    public class DAOEmployer : DAO<Employer>, IDAOEmployer
    {
        #region #CTOR ---*---

        public DAOEmployer(EfUnitOfWork context)
            : base(context)
        {
        }

        public DAOEmployer(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        #endregion

        public IQueryable<Employer> GetAllEmployersEntities()
        {
            return GetAll();
        }

        public IQueryable<EmployerDTO> GetActiveEmployers()
        {
            // Only rows that GetActives returns are mapped, and this shape includes Phone.
            return Projection()(GetActives());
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
            var item = GetById(id);
            item.Comments = comment;
            _context.Update(item);
            _context.BulkCommit();
        }

        public void UpdateContacts(int id, IEnumerable<int> contactIds)
        {
            var employer = GetById(id);

            // Built on the same unit of work, so the contacts it loads are committed together with
            // the employer.
            var contactDao = new DAOContact(_context);

            // Contacts whose id is in contactIds are kept and all others are removed; for example,
            // current {1,2,3} and requested {2,4} keeps 2, removes 1 and 3, and adds 4.
            var alreadyAddedContacts = employer.Contacts.Where(x => contactIds.Contains(x.Id)).ToList();
            // Materialized with ToList so that removing items does not change the collection while
            // it is being enumerated.
            var existentContacts =
                employer.Contacts.Except(alreadyAddedContacts).ToList();
            foreach (var contact in existentContacts)
            {
                employer.Contacts.Remove(contact);
            }

            // Except yields distinct ids, so duplicates in contactIds are added once.
            var contactsToAdd =
                contactIds.Except(alreadyAddedContacts.Select(x => x.Id)).ToList();

            var contactsDb = contactDao.GetById(contactsToAdd);

            foreach (var contact in contactsDb.ToList())
                employer.Contacts.Add(contact);

            _context.Update(employer);

            _context.BulkCommit();
        }

        public static System.Func<IQueryable<Employer>, IQueryable<EmployerOrderRequisitionDTO>>
            ProjectionOrderRequisition()
        {
            return item => item.Select(l => new EmployerOrderRequisitionDTO
            {
                Id = l.Id,
                Code = l.Code,
                LongName = l.LongName,
                Active = l.Active
            });
        }

        /// <summary>
        /// Unlike GetActiveEmployers, this includes inactive employers and leaves out Phone.
        /// </summary>
        public IQueryable<EmployerOrderRequisitionDTO> GetAllEmployersForOrderRequisition()
        {
            return ProjectionOrderRequisition()(GetAll());
        }

        public static System.Func<IQueryable<Employer>, IQueryable<EmployerDTO>> Projection()
        {
            return item => item.Select(l => new EmployerDTO
            {
                Id = l.Id,
                Code = l.Code,
                LongName = l.LongName,
                Phone = l.Phone,
                Active = l.Active
            });
        }
    }
}
