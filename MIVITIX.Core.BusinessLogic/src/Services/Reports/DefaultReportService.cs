/*
 * Reads and updates a user's default report settings by forwarding calls to an IDAODefaultReport
 * created from the connection string and SQL configuration. The service owns that DAO and releases
 * it in Dispose.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Reports.DefaultReports;
using MIVITIX.Core.DataTransferObjects.Reports.DefaultReport;

namespace MIVITIX.Core.BusinessLogic.Services.Reports
{
 
  public class DefaultReportService : IDisposable
  {
    private IDAODefaultReport _dao;
    public DefaultReportService(string connectionString, SqlConfiguration configuration)
    {
      _dao = new DAODefaultReport(connectionString, configuration);
    }
    public void Dispose()
    {
      _dao?.Dispose();
    }
    /// <summary>
    /// Passes the whole list of report DTOs, together with the user id, to the DAO in one call.
    /// </summary>
    public void UpdateDefaultreportUserSetting(int userId, IList<DefaultReportDTO> reportDto)
    {
      _dao.UpdateDefaultreportUserSetting(userId, reportDto);
    }
    public IEnumerable<ReportUserSettingDTO> GetDefaultreportUserSetting(int userId)
    {
      return _dao.GetDefaultreportUserSetting(userId);
    }

  }
}
