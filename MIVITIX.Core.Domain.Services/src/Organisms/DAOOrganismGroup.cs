/*
 * Reads and edits organism groups through the shared data-access base, mapping entities to DTOs.
 * Read methods build on GetAll(false) or GetActives and stay queryable, so the query runs only
 * when the caller enumerates it. UpdateOrganisms loads organisms through a DAOOrganism built on
 * the same context, so the group and its organisms share one unit of work before the bulk commit.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Organisms {
    public class DAOOrganismGroup : DAO<OrganismGroup>, IDAOOrganismGroup {
        public DAOOrganismGroup(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        public DAOOrganismGroup(EfUnitOfWork context) : base(context) { }

        public IQueryable<OrganismGroupDTO> Projection(IQueryable<OrganismGroup> query) {
            // The projection runs inside the query rather than in memory, so any filters or paging
            // a caller adds go into the same query.
            return query.Select(x => new OrganismGroupDTO {
                Id = x.Id,
                Name = x.Name,
                ShortName = x.ShortName,
                Abbreviation = x.Abbreviation,
                Code = x.Code,
                Comments = x.Comments,
                Active = x.Active
            });
        }

        public IQueryable<OrganismGroupDTO> GetAllOrganismGroups() {
            return Projection(GetAll(false));
        }

        public IQueryable<OrganismGroupDTO> GetActiveOrganismGroups() {
            return Projection(GetActives());
        }

        public string GetCommentById(int id) {
            // Returns null when no group has this id, and SingleOrDefault throws if more than one
            // matches.
            return GetAll(false).Where(t => t.Id == id).Select(t => t.Comments).SingleOrDefault();
        }

        public void UpdateComments(int id, string comment) {
            var organismGroup = GetById(id);
            organismGroup.Comments = comment;
            Update(organismGroup);
        }

        public IQueryable<OrganismGroup> GetAllEntities() {
            return GetAll(false);
        }

        public IList<OrganismDTO> GetOrganisms() {
            // Passing _context keeps the organisms in the same unit of work as this DAO.
            return new DAOOrganism(_context).GetActives().Select(t => new OrganismDTO
                {
                    Id =  t.Id,
                    Code = t.Code,
                    Name = t.Name,
                    ShortName = t.ShortName
                }).ToList();
        }

        public IList<int> GetOrganismIds(int id) {
            // An unknown id gives an empty list rather than an error.
            return GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Organisms).Select(t => t.Id).ToList();
        }
        
        public int GetOrganismCount(int id) {
            return GetAll(false).Where(t => t.Id == id).SelectMany(t => t.Organisms).Count();
        }       
        
        public void UpdateOrganisms(int id, IList<int> dtoOrganismIds) {
            var organismGroup = GetById(id);
            var dao = new DAOOrganism(_context);
            // Example: a group holds organisms 1, 2 and 3 and the list is 2 and 4, so organism 2
            // is kept, 1 and 3 are removed and 4 is added.
            var existingItems = organismGroup.Organisms.Where(x => dtoOrganismIds.Contains(x.Id)).ToList();
            // The list copy stops the loop from changing the collection it is enumerating.
            foreach (var item in organismGroup.Organisms.Except(existingItems).ToList()) {
                organismGroup.Organisms.Remove(item);
            }
            // Except returns distinct ids, so a repeated id in the input is added only once.
            var newItemIds = dtoOrganismIds.Except(existingItems.Select(x  => x.Id)).ToList();
            foreach (var item in dao.GetById(newItemIds).ToList()) {
                organismGroup.Organisms.Add(item);
            }
            _context.Update(organismGroup);
            _context.BulkCommit();
        }
    }
}
