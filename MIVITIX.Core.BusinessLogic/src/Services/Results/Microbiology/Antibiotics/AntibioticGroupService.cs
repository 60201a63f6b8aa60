/*
 * Exposes antibiotic groups through a DAO built in the constructor. The class reads groups as DTOs
 * or entities and reads and updates a group's comment. It also reads and replaces the set of
 * antibiotic ids tied to a group and counts them. Each call passes straight to the DAO, so the
 * service must not be disposed while its queryables are still being enumerated. GridProjection
 * offers a separate entity-to-DTO mapping for queries built elsewhere.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Comments;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.AntibioticGroups;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Antibiotics
{
    public class AntibioticGroupService : IAntibioticGroupService
    {
        private readonly IDAOAntibioticGroup _dao;

        /// <summary>
        /// Public and assignable, so callers may swap the mapping. ActiveFormatted is "Active" or
        /// "Inactive" in mixed case, while AntibioticService uses upper case.
        /// </summary>
        public Func<IQueryable<AntibioticGroup>, IQueryable<AntibioticGroupDTO>> GridProjection =
          query => query.Select(x => new AntibioticGroupDTO
          {
              Id = x.Id,
              Name = x.Name,
              ShortName = x.ShortName,
              Abbreviation = x.Abbreviation,
              Code = x.Code,
              Comments = x.Comments,
              ActiveFormatted = x.Active ? "Active" : "Inactive",
              Active = x.Active
          });

        public AntibioticGroupService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOAntibioticGroup(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao.Dispose();
        }

        public IQueryable<AntibioticGroupDTO> GetAll()
        {
            return _dao.GetAllAntibioticGroups();
        }

        public IQueryable<AntibioticGroupDTO> GetActives()
        {
            return _dao.GetActiveAntibioticGroups();
        }

        public AntibioticGroupDTO GetById(int id)
        {
            return _dao.GetAntibioticGroupDtoById(id);
        }

        public string GetCommentById(int id)
        {
            return _dao.GetCommentById(id);
        }

        /// <summary>
        /// Replaces the stored comment for the group with this id; the DAO decides what happens
        /// when the id does not exist.
        /// </summary>
        public void UpdateComments(int id, string comment)
        {
            _dao.UpdateComments(id, comment);
        }

        public IQueryable<AntibioticGroup> GetAllEntities()
        {
            // Unlike the other members, this returns null rather than throwing if the DAO field is
            // null.
            return _dao?.GetAllEntities();
        }

        public IList<AntibioticDTO> GetAntibiotics()
        {
            return _dao.GetAntibiotics();
        }

        /// <summary>
        /// The id is the group's id; the result is the list the DAO returns for it, which
        /// UpdateAntibiotics takes back in the same form.
        /// </summary>
        public IList<int> GetAntibioticIds(int id)
        {
            return _dao.GetAntibioticIds(id);
        }

        /// <summary>
        /// Hands the full id list for the group to the DAO in one call.
        /// </summary>
        public void UpdateAntibiotics(int id, IList<int> dtoAntibioticIds)
        {
            _dao.UpdateAntibiotics(id, dtoAntibioticIds);
        }

        public int GetAntibioticCount(int id)
        {
            return _dao.GetAntibioticCount(id);
        }
    }
}
