using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Shared.Enums;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Pathology
{
    /// <summary>
    /// IDAOPathologyTemplate interface expose methods to manage pathology templates.
    /// </summary>
    public interface IDAOPathologyTemplate : IDAO<PathologyTemplates>
    {
        /// <summary>
        /// Gets all entities.
        /// </summary>
        /// <returns></returns>
        IQueryable<PathologyTemplateDTO> GetAllEntities();

        /// <summary>
        /// Gets the template.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        byte[] GetTemplate(int id);

        /// <summary>
        /// Gets the name of the template.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        string GetTemplateName(int id);

        /// <summary>
        /// Updates the template.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="template">The template.</param>
        void UpdateTemplate(int id, string name, byte[] template);

        /// <summary>
        /// Insert the template.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="template">The template.</param>
        int InsertTemplate(string name, byte[] template);

    }
}
