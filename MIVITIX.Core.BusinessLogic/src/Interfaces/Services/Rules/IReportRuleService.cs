/*
 * Extends the generic IService for ReportRuleDTO with a composable ReportRule entity query and
 * with setting one notification date on several rules in a single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules
{
    public interface IReportRuleService : IService<ReportRuleDTO>, IDisposable
    {
        IQueryable<ReportRule> GetAllEntities();

        void UpdateLastNotificationDate(IEnumerable<int> reportRuleIds, DateTime lastNotificationDate);
    }
}
