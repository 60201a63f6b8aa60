/*
 * Fetches worksheet report items for the given order ids, with optional worksheet ids, through an
 * IDAOWorksheetReport that the service creates in its constructor and releases in Dispose.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Reports.Interfaces;
using MIVITIX.Core.Domain.Services.Reports.Worksheets;
using MIVITIX.Core.DataTransferObjects.Reports;

namespace MIVITIX.Core.BusinessLogic.Services.Reports {

  public class WorkSheetReportService : IDisposable
  {
    private readonly IDAOWorksheetReport _dao;
    public WorkSheetReportService(string connectionString, SqlConfiguration configuration)
    {
      _dao = new DAOWorksheetReport(connectionString, configuration);
    }

    public void Dispose()
    {
      _dao?.Dispose();
    }

    /// <summary>
    /// workSheetIds defaults to null and is forwarded unchanged, so callers may pass only the order
    /// ids.
    /// </summary>
    public IEnumerable<WookSheetDTO> GetItems(IEnumerable<int> orderIds, IEnumerable<int> workSheetIds = null)
    {
      return _dao.GetItems(orderIds, workSheetIds);
    }
  }
}
