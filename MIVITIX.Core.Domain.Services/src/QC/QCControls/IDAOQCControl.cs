using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.Domain.Data.Entities.QC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.QC.QCControls
{
	/// <summary>
	/// Declares the QC control data-access contract. It returns DTO queries and reads or updates
	/// comments by id. For each control it reads and replaces the linked lot, instrument, test and
	/// document ids, and it gives counts for each of these. It also loads control-result DTOs for a
	/// set of control ids.
	/// </summary>
	public interface IDAOQCControl : IDAO<QCControl>
	{
		IQueryable<QCControlDTO> GetActiveDto();
		IEnumerable<int> GetControlWithExpiredLotIds();
		/// <summary>
		/// Declared with new, so it hides any inherited GridProjection and returns QCControlDTO.
		/// </summary>
		new Func<IQueryable<QCControl>, IQueryable<QCControlDTO>> GridProjection();
		string GetCommentById(int id);
		void UpdateComments(int id, string comment);
		int GetTestCount(int id);
		/// <summary>
		/// GetQCLotIds, GetQCInstrumentIds and GetQCTestIds each pair with the Update method below
		/// it that takes an IList of ids for the same control.
		/// </summary>
		IEnumerable<int> GetQCLotIds(int QCId);
		void UpdateQCLots(int QCId, IList<int> dtoLottIds);
		IEnumerable<int> GetQCInstrumentIds(int QCId);
		void UpdateQCInstrument(int QCId, IList<int> dtoInstrumentIds);
		IEnumerable<int> GetQCTestIds(int QCId);
		void UpdateQCTest(int QCId, IList<int> dtoTestIds);
		void UpdateFlagsInControls(IEnumerable<int> controlsIds);
		int GetQCLotCount(int QCId);
		int GetQCInstrumentCount(int QCId);
		int GetQCTestCount(int QCId);
		/// <summary>
		/// Takes many control ids and many document ids, while UpdateDocuments below takes a single
		/// id.
		/// </summary>
		void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds);
		void UpdateDocuments(int id, IEnumerable<int> documentIds);
		IEnumerable<QCControlDTO> GetControlDtosByIds(IEnumerable<int> ids);
		/// <summary>
		/// GetControlWithNewResults, GetControlWithResults and GetControlWithOutResults all return
		/// QCControlResultDTO for a set of control ids. Only GetControlWithResults also takes
		/// result ids.
		/// </summary>
		IEnumerable<QCControlResultDTO> GetControlWithNewResults(IEnumerable<int> ids);
		IEnumerable<QCControlResultDTO> GetControlWithResults(IEnumerable<int> ids, IEnumerable<int> resultIds);
		IEnumerable<QCControlResultDTO> GetControlWithOutResults(IEnumerable<int> ids);
	}
}
