/*
 * Extends the generic IService for PathologyTemplateDTO with storing named templates as raw byte
 * arrays and reading them back by id. It also supplies a grid projection from PathologyTemplates
 * entities to DTOs.
 */
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology
{
    public interface IPathologyService : IService<PathologyTemplateDTO>, IDisposable
    {
        IQueryable<PathologyTemplateDTO> GetAllEntities();

        byte[] GetTemplate(int id);

        string GetTemplateName(int id);

        void UpdateTemplate(int id, string name, byte[] template);

        int InsertTemplate(string name, byte[] template);

        /// <summary>
        /// Returns the projection as a function, so callers can apply it to an entity query they
        /// have already filtered.
        /// </summary>
        Func<IQueryable<PathologyTemplates>, IQueryable<PathologyTemplateDTO>> GridProjection();
    }
}
