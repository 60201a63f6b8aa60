/*
 * Declares a disposable basic-operation service for alpha microbiology clinical ranges, with a
 * composable query of active ones.
 */
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges
{
    public interface IClinicalRangeAlphaMicroServices : IBasicOperationService<ClinicalRangeAlphaMicroDTO>, IDisposable
    {
        IQueryable<ClinicalRangeAlphaMicroDTO> GetActives();
    }
}
