/*
 * Reads and edits attorney records through a data-access base class, and maps them into two DTO
 * shapes with static query projections. The projections are Funcs over IQueryable<Attorney>, so
 * GetActiveAttorneys and GetAllAttorneysForOrderRequisition just apply them to the base class's
 * queries. The write methods load the attorney with GetById, change it, then call _context.Update
 * and _context.BulkCommit in that order. UpdateContacts also builds a DAOContact on the same
 * _context, so its lookups and the final commit go through one unit of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Patients.ContactAttorney;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys;

namespace MIVITIX.Core.Domain.Services.Attorneys
{
    public class DAOAttorney : DAO<Attorney>, IDAOAttorney
    {
        public DAOAttorney(EfUnitOfWork context) : base(context) { }

        public DAOAttorney(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        public IQueryable<Attorney> GetAllAttorneysEntities()
        {
            return GetAll(false);
        }

        public IQueryable<AttorneyDTO> GetActiveAttorneys()
        {
            return Projection()(GetActives());
        }

        public IEnumerable<int> GetContacts(int id)
        {
            // ToList runs the id selection at once and returns a finished list.
            return GetById(id).Contacts.Select(x => x.Id).ToList();
        }

        public string GetComments(int id)
        {
            return GetById(id).Comments;
        }

        public void SetComments(int id, string comment)
        {
            var attorney = GetById(id);
            attorney.Comments = comment;
            _context.Update(attorney);
            _context.BulkCommit(true);
        }

        public void UpdateContacts(int id, IEnumerable<int> contactIds)
        {
            // Syncs the attorney's contacts to contactIds: for example, current contacts {1,2,3}
            // and contactIds {2,4} keep 2, remove 1 and 3, and load and add 4.
            var attorney = GetById(id);
            var daoContact = new DAOContact(_context);
            var contacts = attorney.Contacts.Where(x => contactIds.Contains(x.Id)).ToList();

            // ToList copies the contacts to remove first, because removing from attorney.Contacts
            // while Except is still enumerating it would invalidate that enumeration.
            foreach (var contact in attorney.Contacts.Except(contacts).ToList())
            {
                attorney.Contacts.Remove(contact);
            }

            // Except yields distinct ids, so a duplicate id in contactIds is loaded and added only
            // once.
            var ids = contactIds.Except(contacts.Select(x => x.Id)).ToList();
            var newContacts = daoContact.GetById(ids, false, 1000);
            foreach (var contact in newContacts.ToList())
            {
                attorney.Contacts.Add(contact);
            }

            _context.Update(attorney);
            _context.BulkCommit(true);
        }

        public static Func<IQueryable<Attorney>, IQueryable<AttorneyOrderRequisitionDTO>> ProjectionOrderRequisition()
        {
            return query => from l in query
                            select new AttorneyOrderRequisitionDTO()
                            {
                                Id = l.Id,
                                Code = l.Code,
                                FirstName = l.FirstName,
                                LastName = l.LastName,
                                FullName = l.LastName + ", " + l.FirstName,
                                Active = l.Active
                            };
        }

        public IQueryable<AttorneyOrderRequisitionDTO> GetAllAttorneysForOrderRequisition()
        {
            return ProjectionOrderRequisition()(GetAll(false));
        }

        public static Func<IQueryable<Attorney>, IQueryable<AttorneyDTO>> Projection()
        {
            return query => from l in query
                            select new AttorneyDTO
                            {
                                Id = l.Id,
                                Code = l.Code,
                                LastName = l.LastName,
                                FirstName = l.FirstName,
                                Active = l.Active
                            };
        }
    }
}
