/*
 * Adds to the AlphaResultLot IDAO active DTO queries, comment get and set by id, a DTO grid
 * projection, and a copy that takes a source lot id and a target lot id.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Domain.Services.QC.QCAlphaResultLots
{
    public interface IDAOQAlphaResultLot : IDAO<AlphaResultLot>
    {
	    IQueryable<AlphaResultLotDTO> GetActiveDto();
		string GetCommentById(int id);
		void UpdateComments(int id, string comment);
	    /// <summary>
	    /// The new modifier hides any GridProjection of the same name inherited from IDAO, so this
	    /// one returns AlphaResultLotDTO.
	    /// </summary>
	    new Func<IQueryable<AlphaResultLot>, IQueryable<AlphaResultLotDTO>> GridProjection();

		void CopyAlphaResultLot(int sourceId, int targetId);
	}
}
