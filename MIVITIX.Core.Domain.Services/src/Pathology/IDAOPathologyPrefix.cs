using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Pathology
{
    /// <summary>
    /// IDAOPathologyPrefix interface expose methods to manage pathology prefixes.
    /// </summary>
    public interface IDAOPathologyPrefix : IDAO<PathologyPrefix>
    {
        /// <summary>
        /// Gets all pathology.
        /// </summary>
        /// <returns></returns>
        IQueryable<PathologyPrefixDTO>GetAllPathologyPrefix();

        /// <summary>
        /// Gets all active pathology.
        /// </summary>
        /// <returns></returns>
        IQueryable<PathologyPrefixDTO> GetActivePathologyPrefix();

        /// <summary>
        /// Gets all entities.
        /// </summary>
        /// <returns></returns>
        IQueryable<PathologyPrefix> GetAllEntities();

        /// <summary>
        /// Gets all tests of the pathology prefix.
        /// </summary>
        /// <returns></returns>
        IList<TestBasicDTO> GetTests();

        /// <summary>
        /// Gets the test ids.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        IList<int> GetTestIds(int id);

        /// <summary>
        /// Updates the tests.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="dtoTestIds">The dto test ids.</param>
        void UpdateTests(int id, IList<int> dtoTestIds);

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
        /// Gets the test count.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        int GetTestCount(int id);
    }
}
