/*
 * Declares notification-setting writes: five setters that each take a collection of ids for one
 * kind of setting, and SaveHeader for a single header string.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Services.Settings
{
    public interface IDAONotificationSetting : IDAO<NotificationSetting>
    {
        void SetStatNotificationSetting(IEnumerable<int> ids);
        void SetTimeTestDestinationSetting(IEnumerable<int> ids);
        void SetStandingOrderDestinationSetting(IEnumerable<int> ids);
        void SetCollectedRequisitionDestinationSetting(IEnumerable<int> ids);
        void SetContactPortalDestinationSetting(IEnumerable<int> ids);
        void SaveHeader(string header);
    }
}
