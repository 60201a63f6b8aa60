using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Organisms
{
    /// <summary>
    /// IDAOOrganismGroup interface expose methods to manage OrganismGroup.
    /// </summary>
    public interface IDAOOrganismGroup:IDAO<OrganismGroup>
    {
        /// <summary>
        /// Gets all organism group.
        /// </summary>
        /// <returns></returns>
        IQueryable<OrganismGroupDTO> GetAllOrganismGroups();

        /// <summary>
        /// Gets all active organism group.
        /// </summary>
        /// <returns></returns>
        IQueryable<OrganismGroupDTO> GetActiveOrganismGroups();

        /// <summary>
        /// Gets all entities.
        /// </summary>
        /// <returns></returns>
        IQueryable<OrganismGroup> GetAllEntities();


        /// <summary>
        /// Gets the comment by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        string GetCommentById(int id);

        /// <summary>
        /// Updates the comments.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="comment">The comment.</param>
        void UpdateComments(int id, string comment);

        /// <summary>
        /// Gets all organism
        /// </summary>
        /// <returns></returns>
        IList<OrganismDTO> GetOrganisms();

        /// <summary>
        /// Gets the organism identifiers.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        IList<int> GetOrganismIds(int id);

        /// <summary>
        /// Updates the organisms.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="dtoOrganismIds">The dto organism ids.</param>
        void UpdateOrganisms(int id, IList<int> dtoOrganismIds);

        /// <summary>
        /// Gets the organism count.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        int GetOrganismCount(int id);
    }
}
