/*
 * Declares data access for links between blank requisition settings and tests
 * (M2MBlankRequisitionSettingTest). Links can be read as DTOs per client or all together, loaded
 * as entities by id, added one DTO at a time, or removed by setting id and test ids.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using System;

namespace MIVITIX.Core.Domain.Services.BlankRequisitions
{
	public interface IDAOBlankRequisitionSettingTest : IDAO<M2MBlankRequisitionSettingTest>, IDisposable
	{
		IList<BlankRequisitionSettingsTestDTO> GetBlankRequisitionSettingTest(int clientId);
		IList<M2MBlankRequisitionSettingTest> GetBlankRequisitionSettingTestEntities(IEnumerable<int> ids);
		IList<BlankRequisitionSettingsTestDTO> GetAllBlankRequisitionSettingTest();
		int AddBlankRequisitionSettingTestDTO(BlankRequisitionSettingsTestDTO dto);
		void RemoveBlankRequisitionSettingTest(int settingId, IEnumerable<int> TestIds);
	}
}
