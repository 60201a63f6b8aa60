/*
 * Declares a disposable basic-operation service for microbiology clinical ranges: active ranges as
 * a query, plus updates of comments and linked organisms and culture quantities.
 */
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges
{
    public interface IClinicalRangeMicrobiologyServices : IBasicOperationService<ClinicalRangeMicroDTO>, IDisposable
    {
        IQueryable<ClinicalRangeMicroDTO> GetActives();        
        void UpdateComments(int rangeId, string comments);
        /// <summary>
        /// Takes an IReadOnlyCollection, so the implementation can read the count and enumerate
        /// without changing the caller's collection.
        /// </summary>
        void UpdateOrganisms(int id, IReadOnlyCollection<int> organismIds);
        void UpdateCultureQuantities(int id, IReadOnlyCollection<int> cultureQuantityIds);
    }
}
