/*
 * Reads and edits a reference laboratory and its linked contacts, pathologists and lab director
 * physicians. Each per-lab method loads the entity with GetById and works on its properties or
 * navigation collections, and the setters save through Update and BulkCommit. The three Update
 * methods follow one pattern. They build their DAOContact or DAOPhysician on the same _context, so
 * the added entities come from the unit of work that saves the lab.
 */
namespace MIVITIX.Core.Domain.Services.ReferenceLab
{
    using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
    using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Services.Contacts;
    using MIVITIX.Core.Domain.Services.Physicians;
    using System.Collections.Generic;
    using System.Linq;

    public class DAOReferenceLab : DAO<ReferenceLaboratory>, IDAOReferenceLab
    {
        #region Constructors

        public DAOReferenceLab(EfUnitOfWork context) : base(context)
        {
        }

        public DAOReferenceLab(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        #endregion Constructors
        public IQueryable<ReferenceLaboratory> GetAllEntities()
        {
            return this.GetAll();
        }
        public IQueryable<ReferenceLabDTO> GetActiveReferenceLab()
        {
            return Projection()(this.GetActives());
        }

        /// <summary>
        /// Static and returned as a function so other queries can reuse the same mapping. Applied
        /// to an IQueryable, the Select stays part of the query, and only Id, Active, Code and Name
        /// are filled.
        /// </summary>
        public static System.Func<IQueryable<ReferenceLaboratory>, IQueryable<ReferenceLabDTO>> Projection()
        {
            return t => t.Select(l => new ReferenceLabDTO()
            {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                Name = l.Name,

            });
        }

        public IEnumerable<int> GetContacts(int id)
        {
            // ToList copies the ids out, so the caller gets a fixed list rather than a query over
            // the entity's collection.
            return this.GetById(id).Contacts.Select(x => x.Id).ToList();
        }

        /// <summary>
        /// Pathologists are read from the Physicians collection, while GetPhysicians below reads
        /// LabDirectorPhysicians. UpdatePathologist and UpdatePhysician write those same two
        /// collections.
        /// </summary>
        public IEnumerable<int> GetPathologists(int id)
        {
            return this.GetById(id).Physicians.Select(x => x.Id).ToList();
        }

        public IEnumerable<int> GetPhysicians(int id)
        {
            return this.GetById(id).LabDirectorPhysicians.Select(x => x.Id).ToList();
        }

        public string GetComments(int id)
        {
            return this.GetById(id).Comment;
        }

        public byte[] GetLogo(int id)
        {
            return this.GetById(id).LogoContent;
        }

        public void SetComments(int id, string comment)
        {
            var entity = this.GetById(id);
            entity.Comment = comment;

            _context.Update(entity);
            _context.BulkCommit();
        }

        public void UpdateContacts(int id, IEnumerable<int> contactIds)
        {
            var currentRL = this.GetById(id);
            DAOContact dao = new DAOContact(_context);

            // Syncs the collection to contactIds: links whose id is requested are kept and the
            // rest are removed, and only requested ids not already linked are loaded and added.
            // For links {1,2,3} and ids {2,4}, itemsFound is {2}, 1 and 3 are removed, idsNotFound
            // is {4} and contact 4 is added. Except also drops repeated ids, so a duplicate id is
            // added once.
            var itemsFound = currentRL.Contacts
                .Where(x => contactIds.Contains(x.Id)).ToList();

            // ToList takes a snapshot first, because removing from a collection while enumerating
            // it throws.
            foreach (var itemToRemove in currentRL.Contacts.Except(itemsFound).ToList())
            {
                currentRL.Contacts.Remove(itemToRemove);
            }

            var idsNotFound = contactIds.Except(itemsFound.Select(x => x.Id)).ToList();

            var newContacts = dao.GetById(idsNotFound);
            foreach (var itemf in newContacts.ToList())
            {
                currentRL.Contacts.Add(itemf);
            }

            _context.Update(currentRL);
            _context.BulkCommit();
        }

        public void UpdatePathologist(int id, IEnumerable<int> physicianIds)
        {
            var currentRL = this.GetById(id);
            DAOPhysician dao = new DAOPhysician(_context);

            // Same sync as UpdateContacts, applied to the Physicians collection.
            var itemsFound = currentRL.Physicians
                .Where(x => physicianIds.Contains(x.Id)).ToList();

            foreach (var itemToRemove in currentRL.Physicians.Except(itemsFound).ToList())
            {
                currentRL.Physicians.Remove(itemToRemove);
            }

            var idsNotFound = physicianIds.Except(itemsFound.Select(x => x.Id)).ToList();

            var newPhy = dao.GetById(idsNotFound);
            foreach (var itemf in newPhy.ToList())
            {
                currentRL.Physicians.Add(itemf);
            }

            _context.Update(currentRL);
            _context.BulkCommit();
        }
        public void UpdatePhysician(int id, IEnumerable<int> physicianIds)
        {
            var currentRL = this.GetById(id);
            DAOPhysician dao = new DAOPhysician(_context);

            // Same sync again, on LabDirectorPhysicians, with physicians looked up through
            // DAOPhysician.
            var itemsFound = currentRL.LabDirectorPhysicians
                .Where(x => physicianIds.Contains(x.Id)).ToList();

            foreach (var itemToRemove in currentRL.LabDirectorPhysicians.Except(itemsFound).ToList())
            {
                currentRL.LabDirectorPhysicians.Remove(itemToRemove);
            }

            var idsNotFound = physicianIds.Except(itemsFound.Select(x => x.Id)).ToList();

            var newPhy = dao.GetById(idsNotFound);
            foreach (var itemf in newPhy.ToList())
            {
                currentRL.LabDirectorPhysicians.Add(itemf);
            }

            _context.Update(currentRL);
            _context.BulkCommit();
        }
    }
}
