/*
 * Reads and maintains antibiotic groups and the antibiotics linked to each group. It maps group
 * rows to DTOs through one shared projection, and it reads or replaces a group's comments and its
 * antibiotic set by id. Lookups of antibiotics go through a DAOAntibiotic built on the same
 * _context, so the entities that UpdateAntibiotics loads belong to the unit of work that later
 * commits them.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Services.Antibiotics;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;

namespace MIVITIX.Core.Domain.Services.AntibioticGroups
{
    public class DAOAntibioticGroup : DAO<AntibioticGroup>, IDAOAntibioticGroup
    {
        public DAOAntibioticGroup(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        public DAOAntibioticGroup(EfUnitOfWork context) : base(context) { }

        /// <summary>
        /// The Select stays inside the IQueryable, so LINQ providers translate it into the query
        /// and fetch only these four columns; every DTO method below goes through it so they all
        /// map fields the same way.
        /// </summary>
        public static IQueryable<AntibioticGroupDTO> Projection(IQueryable<AntibioticGroup> query)
        {
            return query.Select(x => new AntibioticGroupDTO {
                Id = x.Id,
                Active = x.Active,
                Code = x.Code,
                Name = x.Name
            });
        }

        public AntibioticGroupDTO GetAntibioticGroupDtoById(int id)
        {
            // Passes true for the noTracking flag declared in IDAO because the result is
            // read-only; returns null when no group has this id.
            return Projection(GetAll(true).Where(x => x.Id == id)).FirstOrDefault();
        }

        public IQueryable<AntibioticGroupDTO> GetActiveAntibioticGroups()
        {
            return Projection(GetActives());
        }

        public IQueryable<AntibioticGroupDTO> GetAllAntibioticGroups()
        {
            return Projection(GetAll(true));
        }

        public string GetCommentById(int id)
        {
            // SingleOrDefault gives null when the id is absent, and throws if more than one row
            // matches.
            return GetAll().Where(t => t.Id == id).Select(t => t.Comments).SingleOrDefault();
        }

        public void UpdateComments(int id, string comment)
        {
            var antibioticGroup = GetById(id);
            antibioticGroup.Comments = comment;
            Update(antibioticGroup);
        }
        public IQueryable<AntibioticGroup> GetAllEntities()
        {
            return GetAll();
        }

        /// <summary>
        /// ToList runs the query before the method returns, so callers get a finished list of the
        /// active antibiotics.
        /// </summary>
        public IList<AntibioticDTO> GetAntibiotics()
        {
            return new DAOAntibiotic(_context)
                .GetActives()
                .Select(t => new AntibioticDTO
                {
                    Id = t.Id,
                    Code = t.Code,
                    Name = t.Name,
                    ShortName = t.ShortName,
                })
                .ToList();
        }

        /// <summary>
        /// If the group does not exist, the SelectMany has nothing to flatten and the result is an
        /// empty list.
        /// </summary>
        public IList<int> GetAntibioticIds(int id)
        {
            return GetAll()
                .Where(t => t.Id == id)
                .SelectMany(t => t.Antibiotics)
                .Select(t => t.Id)
                .ToList();
        }

        /// <summary>
        /// Counts the linked antibiotics in the query itself, without loading them; an unknown id
        /// gives 0.
        /// </summary>
        public int GetAntibioticCount(int id)
        {
            return GetAll()
                .Where(t => t.Id == id)
                .SelectMany(t => t.Antibiotics)
                .Count();
        }

        /// <summary>
        /// Makes the group's antibiotics match dtoAntibioticIds. Example: group holds {1,2,3} and
        /// the input is [2,3,4]; kept is {2,3}, 1 is removed, and 4 is loaded and added.
        /// </summary>
        public void UpdateAntibiotics(int id, IList<int> dtoAntibioticIds)
        {
            var antibioticGroup = GetById(id);
            var antibioticDAO = new DAOAntibiotic(_context);

            var existingNotRemovedAntibiotic = antibioticGroup.Antibiotics.Where(x => dtoAntibioticIds.Contains(x.Id)).ToList<Antibiotic>();

            // ToList copies the items before the loop; removing from the collection while
            // enumerating it directly would throw InvalidOperationException.
            foreach (var entity in antibioticGroup.Antibiotics.Except(existingNotRemovedAntibiotic).ToList<Antibiotic>())
            {
                antibioticGroup.Antibiotics.Remove(entity);
            }

            // Except is set-based, so ids repeated in the input, or already linked to the group,
            // are added at most once.
            var dtoIdsToAdd = dtoAntibioticIds.Except(existingNotRemovedAntibiotic.Select(x => x.Id)).ToList();

            foreach (var entity in antibioticDAO.GetById(dtoIdsToAdd, false, 1000).ToList())
            {
                antibioticGroup.Antibiotics.Add(entity);
            }

            // Saves through the shared _context, so the removals and additions are committed
            // together.
            _context.Update(antibioticGroup);
            _context.BulkCommit(true);
        }

    }
}
