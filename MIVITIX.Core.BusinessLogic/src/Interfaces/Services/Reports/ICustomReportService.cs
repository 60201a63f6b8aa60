/*
 * Declares the disposable custom report service, extending the generic CustomReportDTO service. It
 * covers lookup by entity filter, lists by report kind, comments, linked documents, status, stored
 * report binaries and versions, per-user report settings and report rules. Callers can work with
 * either DTOs or the CustomReport entities exposed through GetAllEntities.
 */
using MIVITIX.Core.Domain.Data.Entities.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Reports.CustomReport;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface ICustomReportService : IService<CustomReportDTO>, IDisposable
    {
        /// <summary>
        /// The filter is an expression over the CustomReport entity, not the DTO, so a LINQ
        /// provider can translate it into the query before mapping.
        /// </summary>
        IEnumerable<CustomReportDTO> GetByFilter(global::System.Linq.Expressions.Expression<global::System.Func<CustomReport, bool>> filter);
        IEnumerable<CustomReportDTO> GetLabResultCustomReports();
        IEnumerable<CustomReportDTO> GetRequisitionResultCustomReports();
        IEnumerable<CustomReportDTO> GetIncludedInReportRules();
        /// <summary>
        /// Has the same signature as IDisposable.Dispose, so one public Dispose method in an
        /// implementation satisfies both.
        /// </summary>
        void Dispose();
        string GetCommentById(int id);
        void UpdateComments(int id, string comment);
        IQueryable<CustomReport> GetAllEntities();
        int GetDocumentCount(int id);
        void UpdateDocuments(int id, IList<int> ids);
        IList<int> GetDocmentIds(int id);
        CustomReportDTO GetCustomReportById(int id);
        void UpdatecustomReportStatus(int id, CustomReportStatus status);
        /// <summary>
        /// Overload that stores a binary with an explicit ReportTypeEnum; the two-argument form
        /// takes no type.
        /// </summary>
        void AddReportBinary(int id, byte[] report, ReportTypeEnum reportType);
        void AddReportBinary(int id, byte[] report);
        void UpdateReportBinary(int id, byte[] report);
        void UpdateReportVersion(int id, int version);
        /// <summary>
        /// Takes a user id and returns CustomReportCenterDTO rows; UpdateCustomReportUserSetting
        /// writes the same DTO shape back for that user.
        /// </summary>
        IEnumerable<CustomReportCenterDTO> GetCustomReports(int userid);
        void UpdateCustomReportUserSetting(int userId, IList<CustomReportCenterDTO> reportDto);
        void AddCustomReportSetting(int reportId, int userId);
        /// <summary>
        /// Returns a list of ints for a custom report, which InactiveReportRulesByCustom and
        /// UpdateActiveInReportRules act on by the same report id.
        /// </summary>
        IList<int> HaveReportRule(int CustomReportId);
        void InactiveReportRulesByCustom(int CustomReportId);
        void UpdateActiveInReportRules(int CustomReportId);
    }
}
