using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Organisms
{
    /// <summary>
    /// IDAOOrganism interface expose methods to manage Organism.
    /// </summary>
    public interface IDAOOrganism : IDAO<Organism>
    {
        /// <summary>
        /// Gets all organism by canonical order.
        /// </summary>
        /// <returns></returns>
        IQueryable<OrganismDTO> GetAllOrganism();

        /// <summary>
        /// Gets all active organism by canonical order.
        /// </summary>
        /// <returns></returns>
        IQueryable<OrganismDTO> GetActivesOrganism();

        /// <summary>
        /// Get a list tests of OrganismTestByOrder
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="testIds"></param>
        /// <returns></returns>
        IEnumerable<OrganismOrderTestDTO> GetOrganismTestByOrderId(int orderId, IEnumerable<int> testIds);

        /// <summary>
        /// Gets the organisms to update by order identifier.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <returns></returns>
        IEnumerable<OrganismDTO> GetOrganismsByOrderId(int orderId);

        /// <summary>
        /// Gets the organism by identifier.
        /// </summary>
        /// <param name="organismId">The organism identifier.</param>
        /// <returns></returns>
        OrganismDTO GetOrganismById(int organismId);

        /// <summary>
        /// Updates the antibiotic group organism.
        /// </summary>
        /// <param name="antibioticGroupIds">The antibiotic group ids.</param>
        /// <param name="organismId">The organism identifier.</param>
        /// <returns></returns>
        bool UpdateAntibioticGroup(IEnumerable<int> antibioticGroupIds, int organismId);
    }
}
