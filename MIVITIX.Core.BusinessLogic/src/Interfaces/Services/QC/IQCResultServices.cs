/*
 * Declares a disposable service for QC results: reading active results, saving numeric and alpha
 * results, and fetching lot alpha configuration by control ids.
 */
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.QC
{
    public interface IQCResultServices : IDisposable
    {
        IEnumerable<QCResultDTO> GetActives();

        void SaveResult(IEnumerable<QCResultDTO> results);
        IList<QCAnalyticResultDTO> GetQCResultById(IEnumerable<int> ids);

        /// <summary>
        /// Returns a concrete List rather than an interface, so callers can sort or add to the
        /// result directly.
        /// </summary>
        List<QCLotAlphaConfigDTO> GetLotAlphaConfigByControl(IEnumerable<int> ids);

        void SaveAlphaResult(IEnumerable<QCAlphaResultDTO> resultDto);

        /// <summary>
        /// Counterpart of SaveAlphaResult, taking the same DTO sequence for alpha results that are
        /// updated rather than saved.
        /// </summary>
        void UpdateAlphaResults(IEnumerable<QCAlphaResultDTO> resultDto);
    }
}
