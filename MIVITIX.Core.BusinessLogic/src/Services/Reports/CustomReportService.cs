/*
 * Exposes custom report operations by passing each call to an IDAOCustomReport built in the
 * constructor. These cover queries, comments, documents, binaries, versions, status, per-user
 * settings and report-rule links. The class adds little logic of its own: the GridProjection field
 * and the filter expressions for requisition-result and report-rule lookups. Dispose releases the
 * DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Reports.CustomReports;
using MIVITIX.Core.DataTransferObjects.Reports.CustomReport;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.Reports
{
  public class CustomReportService: IDisposable
  {
    /// <summary>
    /// Created once in the constructor and shared by all methods.
    /// </summary>
    private IDAOCustomReport _dao;
    /// <summary>
    /// Public projection from CustomReport entities to grid DTOs. ActiveFormatted turns the Active
    /// flag into the text Active or Inactive. Because it is a Select over IQueryable, it stays part
    /// of the query.
    /// </summary>
    public Func<IQueryable<CustomReport>, IQueryable<CustomReportDTO>> GridProjection =
       t => t
           .Select(x => new CustomReportDTO
           {
             Id = x.Id,
             Name = x.Name,
             ReportTemplate = x.ReportTemplate,
             Comment = x.Comment,
             ActiveFormatted = x.Active ? "Active" : "Inactive",
             Active = x.Active
           });
    public CustomReportService(string connectionString, SqlConfiguration configuration)
    {
      _dao = new DAOCustomReport(connectionString, configuration);
    }
    
    public IQueryable<CustomReportDTO> GetAll()
    {
      return _dao.GetAllCustomReports();
    }

    public IQueryable<CustomReportDTO> GetActive()
    {
      return _dao.GetActiveCustomReports();
    }

    public IEnumerable<CustomReportDTO> GetByFilter(global::System.Linq.Expressions.Expression<Func<CustomReport, bool>> filter)
    {
      return _dao.GetByFilter(filter);
    }

    public IEnumerable<CustomReportDTO> GetRequisitionResultCustomReports() {
      // Template types treated as compatible; add a ReportTypeEnum value here to include more.
      // With only orres listed, a report with any other template is excluded, and so is one with
      // Active false.
      ReportTypeEnum[] compatibleTypes = { ReportTypeEnum.orres };
      // The filter is an expression rather than a delegate, so it is handed to the DAO's
      // GetByFilter to be applied there.
      global::System.Linq.Expressions.Expression<Func<CustomReport, bool>> filter = t => compatibleTypes.Contains(t.ReportTemplate) && t.Active;
      return _dao.GetByFilter(filter);
    }

    public IEnumerable<CustomReportDTO> GetIncludedInReportRules()
    {
      // Unlike GetRequisitionResultCustomReports, this has no Active check, so inactive reports
      // with IncludeReporRules set are returned too.
      return _dao.GetByFilter(x => x.IncludeReporRules);
    }
    
    public void Dispose()
    {
      _dao?.Dispose();
    }

    public string GetCommentById(int id)
    {
      return _dao.GetCommentById(id);
    }

    public void UpdateComments(int id, string comment)
    {
      _dao.UpdateComments(id,comment);
    }
    public IQueryable<CustomReport> GetAllEntities()
    {
      // Returns the DAO's IQueryable of entities, or null if the DAO is null.
      return _dao?.GetAllEntities();
    }

    public int GetDocumentCount(int id)
    {
     return _dao.GetDocmentCount(id);
    }

    public void UpdateDocuments(int id, IList<int> ids)
    {
      _dao.UpdateDocuments(id,ids);
    }

    public IList<int> GetDocmentIds(int id)
    {
      return _dao.GetDocmentIds(id);
    }

    public CustomReportDTO GetCustomReportById(int id)
    {
      return _dao.GetCustomReportById(id);
    }

    public void UpdatecustomReportStatus(int id, CustomReportStatus status)
    {
      _dao.UpdatecustomReportStatus(id, status);
    }

    /// <summary>
    /// The two AddReportBinary overloads differ only in whether a ReportTypeEnum is forwarded to
    /// the DAO.
    /// </summary>
    public void AddReportBinary(int id, byte[] report, ReportTypeEnum reportType)
    {
      _dao.AddReportBinary(id, report, reportType);
    }
    
    public void AddReportBinary(int id, byte[] report)
    {
      _dao.AddReportBinary(id, report);
    }

    public void UpdateReportBinary(int id, byte[] report)
    {
      _dao.UpdateReportBinary(id, report);
    }

    public void UpdateReportVersion(int id, int version)
    {
      _dao.UpdateReportVersion(id, version);
    }
    public IEnumerable<CustomReportCenterDTO> GetCustomReports(int userid)
    {
      return _dao.GetCustomReports(userid);
    }
    public void UpdateCustomReportUserSetting(int userId, IList<CustomReportCenterDTO> reportDto)
    {
      _dao.UpdateCustomReportUserSetting(userId, reportDto);
    }
    public void AddCustomReportSetting(int reportId, int userId)
    {
      _dao.AddCustomReportSetting(reportId,userId);
    }

    public IList<int> HaveReportRule(int CustomReportId) {
      return _dao.HaveReportRule(CustomReportId);
    }
    /// <summary>
    /// This method and UpdateActiveInReportRules forward only the custom report id, and the DAO
    /// decides which report rules change.
    /// </summary>
    public void InactiveReportRulesByCustom(int CustomReportId) {
      _dao.InactiveReportRulesByCustom(CustomReportId);
    }
    public void UpdateActiveInReportRules(int CustomReportId) {
      _dao.UpdateActiveInReportRules(CustomReportId);
    }
  }
}
