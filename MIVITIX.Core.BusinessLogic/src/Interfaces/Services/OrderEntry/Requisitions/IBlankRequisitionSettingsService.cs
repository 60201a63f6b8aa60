/*
 * Declares blank requisition settings per client on top of IService. A client's setting can be
 * fetched or created on first request, saved, or read as an entity. Generation history is recorded
 * as a quantity per client and read back as the last generation, as items in an optional date
 * range, or as monthly and yearly totals.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.BlankRequisitions;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Requisitions
{
    public interface IBlankRequisitionSettingsService : IService<BlankRequisitionSettingsDTO>
    {
        BlankRequisitionSettingsDTO GetOrCreateBlankRequisitionSetting(int clientId);
        
        void SaveBlankRequisitionSetting(BlankRequisitionSettingsDTO dto);

        /// <summary>
        /// The tuple pairs the date of the last generation with an int, which pairs with the
        /// quantity passed to SaveLastGenerateBlankRequisition.
        /// </summary>
        Tuple<DateTime, int> GetLastGenerateBlankRequisition(int clientId);
        BlankRequisitionSetting GetSettingByClient(int clientId);
        
        bool HaveBlankRequisitionLabelFormat();
     
        void SaveLastGenerateBlankRequisition(int clientid, int quantity);
        
        /// <summary>
        /// Both dates are nullable, so the range can be left open at either end.
        /// </summary>
        IEnumerable<HistoryItemDTO> GetHistoryItems(int clientId, DateTime? startDate, DateTime? endDate);

        int GetTotalHistoryItemsForMonth(int clientId, int month);

        int GetTotalHistoryItemsForYear(int clientId, int year);

        int getBlankRequisitionCountByMonth(int clientid, int month);
    }
}
