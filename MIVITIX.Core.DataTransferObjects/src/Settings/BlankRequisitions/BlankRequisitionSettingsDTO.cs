/*
 * Holds blank requisition settings for one client: the number of carbon copies, a test count and
 * the list of tests to print. An instance can be built empty or from a BlankRequisitionSetting
 * entity.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Settings.BlankRequisitions
{
    public class BlankRequisitionSettingsDTO : LISDTO
    {
        public int ClientId { get; set; }
        
        public int CarbonCopies { get; set; }

        public int TestCount { get; set; }

        public virtual IList<BlankRequisitionSettingsTestDTO> BlankRequisitionSettingTestsDTOS { get; set; } = new List<BlankRequisitionSettingsTestDTO>();

        public BlankRequisitionSettingsDTO()
        {
        }

        /// <summary>
        /// Copies only Id, Active, ClientId and CarbonCopies. TestCount stays 0, and the test list
        /// stays the empty list from its initializer.
        /// </summary>
        public BlankRequisitionSettingsDTO(BlankRequisitionSetting e)
        {
            Id = e.Id;
            Active = e.Active;

            ClientId = e.ClientId;
            CarbonCopies = e.CarbonCopies;
        }
    }
}
