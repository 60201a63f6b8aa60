/*
 * Adds to the QCResult IDAO the saving and updating of batches of result DTOs, entity lookup by
 * ids, report DTOs for one lot, and results for a set of controls.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.DataTransferObjects.Reports;
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Domain.Services.QC.QCResults
{
    public interface IDAOQCResult : IDAO<QCResult>
    {
		void SaveResult(IEnumerable<QCResultDTO> resultDto);

		void UpdateResults(IEnumerable<QCResultDTO> resultDto);

		/// <summary>
		/// Returns an IQueryable of entities, so a caller can add LINQ operators before the query
		/// runs.
		/// </summary>
		IQueryable<QCResult> GetEntitiesByIds(IEnumerable<int> ids);

		IEnumerable<QCReportResultDTO> GetReportResultDto(int lotId);

        IEnumerable<QCResultDTO> GetResultByControlIds(IEnumerable<int> controlIds);
    }
}
