/*
 * Declares the custom report data-access contract. It provides DTO and entity queries, comments,
 * linked document ids and their count, and report binary storage with version and status updates.
 * It also handles per-user report settings and a filter lookup. It ends with three methods that
 * query or change the report rules tied to one custom report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Reports.CustomReport;
using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Reports.CustomReports
{
    public interface IDAOCustomReport : IDAO<CustomReport>
	{
		IQueryable<CustomReportDTO> GetAllCustomReports();
		IQueryable<CustomReportDTO> GetActiveCustomReports();

		IQueryable<CustomReport> GetAllEntities();

		string GetCommentById(int id);
		void UpdateComments(int id, string comment);

		IList<int> GetDocmentIds(int id);

		int GetDocmentCount(int id);

		/// <summary>
		/// Takes the full list of document ids for one report.
		/// </summary>
		void UpdateDocuments(int id, IList<int> dtoAntibioticIds);
		CustomReportDTO GetCustomReportById(int id);

		/// <summary>
		/// This overload adds a ReportTypeEnum, while the overload below stores the bytes without a
		/// type.
		/// </summary>
		void AddReportBinary(int id, byte[] reportFile, ReportTypeEnum reportType);

		void AddReportBinary(int id, byte[] reportFile);
		void UpdateReportBinary(int id, byte[] reportFile);
		void UpdateReportVersion(int id, int version);

        /// <summary>
        /// Returns CustomReportCenterDTO entries for one user id, the same DTO type that
        /// UpdateCustomReportUserSetting takes back for that user.
        /// </summary>
        IEnumerable<CustomReportCenterDTO> GetCustomReports(int userid);

		void UpdateCustomReportUserSetting(int userId, IList<CustomReportCenterDTO> reportDto);

		void AddCustomReportSetting(int reportId, int userId);
		void UpdatecustomReportStatus(int id, CustomReportStatus status);
		/// <summary>
		/// The filter is an expression tree over the CustomReport entity, and the result is a
		/// materialized DTO sequence.
		/// </summary>
		IEnumerable<CustomReportDTO> GetByFilter(Expression<Func<CustomReport, bool>> filter);

		/// <summary>
		/// HaveReportRule returns an id list, while InactiveReportRulesByCustom and
		/// UpdateActiveInReportRules change the report rules for the same custom report id.
		/// </summary>
		IList<int> HaveReportRule(int CustomReportId);

		void InactiveReportRulesByCustom(int CustomReportId);

		void UpdateActiveInReportRules(int CustomReportId);

	}
}
