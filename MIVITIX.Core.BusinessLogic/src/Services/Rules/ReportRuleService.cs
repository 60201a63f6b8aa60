/*
 * Exposes report rules by forwarding reads and updates to a report-rule data access object that
 * the service creates and owns. The read methods hand back queryables, so filtering and execution
 * happen in the caller, and Dispose releases the data access object.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.ReportRules;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Rules
{
    public class ReportRuleService : IReportRuleService
    {


        private IDAOReportRule _dao;

        public ReportRuleService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOReportRule(connectionString, configuration);
        }

        public IQueryable<ReportRuleDTO> GetAll()
        {
            return _dao.GetAllReportRules();
        }
        

        public IQueryable<ReportRuleDTO> GetActives()
        {
            return _dao.GetActiveReportRules();
        }

        /// <summary>
        /// Returns the raw entities rather than DTOs, passing false to the data access GetAll.
        /// </summary>
        public IQueryable<ReportRule> GetAllEntities()
        {
            return _dao.GetAll(false);
        }

        public ReportRuleDTO GetByCode(string code)
        {
            return _dao.GetByCode(code);
        }

        /// <summary>
        /// Static so callers can reuse the data access layer's entity-to-DTO projection on their
        /// own entity queries without creating a service or opening a connection.
        /// </summary>
        public static Func<IQueryable<ReportRule>, IQueryable<ReportRuleDTO>> Projection()
        {
            return DAOReportRule.Projection;
        }


        public void Dispose()
        {
            _dao?.Dispose();
        }


        public void Update(ReportRuleDTO reportRule)
        {
            _dao.Update(reportRule);
        }


        public void UpdateSchedule(int id, int schedulerId)
        {
            _dao.UpdateSchedule(id, schedulerId);
        }


        public void UpdateSetting(int id, int schedulerId)
        {
            _dao.UpdateSetting(id, schedulerId);
        }


        /// <summary>
        /// Applies one timestamp to every id in the sequence in a single call.
        /// </summary>
        public void UpdateLastNotificationDate(IEnumerable<int> reportRuleIds, DateTime lastNotificationDate)
        {
            _dao.UpdateLastNotificationDate(reportRuleIds, lastNotificationDate);
        }


    }
}
