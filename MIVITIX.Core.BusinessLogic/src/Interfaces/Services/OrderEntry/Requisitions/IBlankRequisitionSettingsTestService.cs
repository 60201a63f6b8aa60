/*
 * Declares the tests linked to a client's blank requisition setting: listing them per client,
 * adding one link, removing links by test id, and loading the M2M entities for a batch of ids.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Requisitions
{
    public interface IBlankRequisitionSettingsTestService : IService<BlankRequisitionSettingsTestDTO>
    {
        IList<BlankRequisitionSettingsTestDTO> GetBlankRequisitionSettingTest(int clientId);
        int AddBlankRequisitionSettingTestDTO(BlankRequisitionSettingsTestDTO dto);
        void RemoveBlankRequisitionSettingTest(int settingId, IEnumerable<int> TestIds);
        IList<M2MBlankRequisitionSettingTest> GetBlankRequisitionSettingTestEntities(IEnumerable<int> ids);
    }
}
