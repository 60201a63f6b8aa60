/*
 * Declares disposable setters that each take a set of ids for one notification or destination
 * setting, covering stat, timed test, standing order, collected requisition and contact portal,
 * plus saving a header text.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Settings
{
    public interface INotificationService : IDisposable
    {
        void SetStatNotificationSetting(IEnumerable<int> ids);

        void SetTimeTestDestinationSetting(IEnumerable<int> ids);

        void SetStandingOrderDestinationSetting(IEnumerable<int> ids);

        void SetCollectedRequisitionDestinationSetting(IEnumerable<int> ids);

        void SetContactPortalDestinationSetting(IEnumerable<int> ids);

        void SaveHeader(string header);
    }
}
