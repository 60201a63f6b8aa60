using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.QC.QCLots
{
    /// <summary>
    /// Declares the QC lot data-access contract. It provides DTO queries, comment get and set, and
    /// test, control and range counts. It reads and replaces the control ids linked to a lot and
    /// its documents, and it returns test ids.
    /// </summary>
    public interface IDAOQCLot : IDAO<QCLot>
    {
	    IQueryable<QCLotDTO> GetActiveDto();
	    IQueryable<QCLotDTO> GetAllEntities();
		string GetCommentById(int id);
	    void UpdateComments(int id, string comment);

	    int GetTestCount(int id);

		/// <summary>
		/// The new modifier hides any inherited GridProjection so this one can return QCLotDTO.
		/// </summary>
		new Func<IQueryable<QCLot>, IQueryable<QCLotDTO>> GridProjection();
		int GetQCControlCount(int QCId);
		IEnumerable<int> GetQCControlIds(int QCId);
		void UpdateQCControls(int QCLotId, IList<int> dtoControltIds);
		/// <summary>
		/// The count depends on both the lot id and a QCLotType value.
		/// </summary>
		int GetQCLotRangeCount(int lotId, QCLotType type);
		IEnumerable<int> GetTestIds(int id);

		void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds);
		void UpdateDocuments(int id, IEnumerable<int> documentIds);
	}
}
