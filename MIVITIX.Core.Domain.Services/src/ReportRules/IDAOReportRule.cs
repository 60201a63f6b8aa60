/*
 * Declares the report rule data-access contract. It updates a rule's schedule, settings or whole
 * DTO, queries all or active rules, looks one up by code, and records a notification date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules;

namespace MIVITIX.Core.Domain.Services.ReportRules
{
	public interface IDAOReportRule : IDAO<ReportRule>
	{

		void UpdateSchedule(int id, int schedulerId);
		void Update(ReportRuleDTO reportRule);

		void UpdateSetting(int id, int schedulerId);

		IQueryable<ReportRuleDTO> GetAllReportRules();

		IQueryable<ReportRuleDTO> GetActiveReportRules();

		ReportRuleDTO GetByCode(string code);
		/// <summary>
		/// Takes many rule ids and one DateTime, so one date is applied to the whole set in one
		/// call.
		/// </summary>
		void UpdateLastNotificationDate(IEnumerable<int> reportRuleIds, DateTime lastNotificationDate);
	}
}
