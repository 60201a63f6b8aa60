/*
 * Declares data access for per-client blank requisition settings on top of the generic IDAO for
 * BlankRequisitionSetting. It reads or creates the settings DTO and saves it, records and reads
 * the last generation, and counts history items per month or year.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.OrderEntry.BlankRequisitions;
using MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;

namespace MIVITIX.Core.Domain.Services.BlankRequisitions
{
	public interface IDAOBlankRequisitionSetting : IDAO<BlankRequisitionSetting>, IDisposable
	{
		IEnumerable<int> GetBlankRequisitionClientTestIds(int clientId);
		BlankRequisitionSettingsDTO GetOrCreateBlankRequisitionSetting(int clientId);
		void SaveBlankRequisitionSetting(BlankRequisitionSettingsDTO dto);
		/// <summary>
		/// Returns a DateTime paired with an int, read per client id.
		/// </summary>
		Tuple<DateTime, int> GetLastGenerateBlankRequisition(int clientId);
		bool HaveBlankRequisitionLabelFormat();
		void SaveLastGenerateBlankRequisition(int clientid, int quantity);
		IEnumerable<HistoryItemDTO> GetHistoryItems(int clientId, DateTime? startDate, DateTime? endDate);
		int GetTotalHistoryItemsForMonth(int clientId, int month);
		int GetTotalHistoryItemsForYear(int clientId, int year);
		int getBlankRequisitionCountByMonth(int clientid, int month);
	}
}
