/*
 * Adds to the NumericResultLot IDAO a DTO grid projection, comment get and set, two test-id
 * queries per lot, and a copy from a source lot id to a target lot id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Domain.Services.QC.QCNumericResultLots
{
    public interface IDAOQCNumericResultLot : IDAO<NumericResultLot>
    {
	    /// <summary>
	    /// Declared with new, hiding any GridProjection inherited from IDAO.
	    /// </summary>
	    new Func<IQueryable<NumericResultLot>, IQueryable<NumericResultLotDTO>> GridProjection();

		string GetCommentById(int id);
		void UpdateComments(int id, string comment);

		IEnumerable<int> GetTestIds(int lotId);
		IEnumerable<int> GetTestIdsAssignToNumericResults(int lotId);
		void CopyNumericResultLot(int sourceId, int targetId);
	}
}
