/*
 * Exposes organism groups by forwarding every call to one DAOOrganismGroup that the constructor
 * builds from the connection string and SQL configuration. Reads return DTO queries, entity
 * queries or lists from that DAO unchanged. Writes also go through it, both for comments and for
 * which organisms belong to a group. This object owns the DAO, and Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Comments;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Services.Organisms;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms
{
    public class OrganismGroupService : IOrganismGroupService
    {
        private IDAOOrganismGroup _dao;
        
        /// <summary>
        /// Projects organism group entities to grid DTOs, with StatusFormatted taken from Active:
        /// true becomes "ACTIVE" and false becomes "INACTIVE". Because the input is an IQueryable,
        /// the Select is added to the query for the provider to translate rather than run in
        /// memory. The field is public and not readonly, so callers can replace the projection.
        /// </summary>
        public Func<IQueryable<OrganismGroup>, IQueryable<OrganismGroupDTO>> GridProjection =
            t => t.Select(x => new OrganismGroupDTO
            {
                Id = x.Id,
                Name = x.Name,
                ShortName = x.ShortName,
                Abbreviation = x.Abbreviation,
                Code = x.Code,
                Comments = x.Comments,
                Active = x.Active,
                StatusFormatted = x.Active ? "ACTIVE" : "INACTIVE"
            });

        public OrganismGroupService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOOrganismGroup(connectionString, configuration);
        }

        public IQueryable<OrganismGroupDTO> GetAll()
        {
            return _dao.GetAllOrganismGroups();
        }

        public IQueryable<OrganismGroupDTO> GetActives()
        {
            return _dao.GetActiveOrganismGroups();
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }


        public string GetCommentById(int id)
        {
            return _dao.GetCommentById(id);
        }

        public void UpdateComments(int id, string comment)
        {
            _dao.UpdateComments(id, comment);
        }

        public IQueryable<OrganismGroup> GetAllEntities()
        {
            // The null-conditional returns null instead of a query if no DAO is present.
            return _dao?.GetAllEntities();
        }


        public IList<OrganismDTO> GetOrganisms()
        {
            return _dao.GetOrganisms();
        }

        public IList<int> GetOrganismIds(int id)
        {
            return _dao.GetOrganismIds(id);
        }

        public void UpdateOrganisms(int id, IList<int> dtoOrganismIds)
        {
            _dao.UpdateOrganisms(id, dtoOrganismIds);
        }

        public int GetOrganismCount(int id)
        {
            return _dao.GetOrganismCount(id);
        }
    }
}
