/*
 * Declares a disposable template reader: a composable query of active pathology templates, and one
 * template's binary content by id.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology
{
    public interface IPathologyTemplateServices : IDisposable
    {
        IQueryable<PathologyTemplateDTO> GetActives();

        PathologyTemplateBinaryDTO GetTemplateById(int templateId);
    }
}
