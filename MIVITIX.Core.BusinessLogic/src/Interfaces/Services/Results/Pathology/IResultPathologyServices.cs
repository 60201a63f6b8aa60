/*
 * Builds on IBasicOperationService for pathology result history DTOs and adds batch saving of
 * pathology results and template information for one result id.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology
{
    public interface IResultPathologyServices : IBasicOperationService<ResultHistoryPathologyDTO>, IDisposable
    {
        void Save(IEnumerable<ResultPathologyDTO> resultDto);

        PathologyTemplateInfoDTO GetPathologyResultTemplateInfo(int resultId);
    }
}
