/*
 * Serves test volume reports, per client over a date range or as a pivot, plus clinical ranges, by
 * passing every call to an IDAOVolume created in the constructor and released in Dispose. The
 * pivot methods return queries and a projection function. Callers can take the M2MOrderTest query
 * from GetValidPivotTests and apply the function from Projection to it to get TestVolumePivotDTO
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Reports.Volume;
using MIVITIX.Core.DataTransferObjects.Reports.Volume;
using MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.BusinessLogic.Services.Reports
{
  public class VolumeReportService : IDisposable
  {
    private readonly IDAOVolume _dao;
    public VolumeReportService(string connectionString, SqlConfiguration configuration)
    {
      _dao = new DAOVolume(connectionString, configuration);
    }
    public void Dispose()
    {
      _dao?.Dispose();
    }
    public IEnumerable<TestVolumeClientDTO> GetTestVolume(IEnumerable<int> clientIds, DateTime? startDate, DateTime? endDate)
    {
      return _dao.GetTestVolume(clientIds, startDate, endDate);
    }
    /// <summary>
    /// Both dates default to null, so the method can be called with no arguments; the DAO decides
    /// what a missing bound means.
    /// </summary>
    public IQueryable<TestVolumePivotDTO> getPivotTestVolume(DateTime? startDate= null, DateTime? endDate= null) {
      return _dao.getPivotTestVolume(startDate, endDate);
    }
    /// <summary>
    /// Returns the DAO's projection function itself, not a query, so nothing runs until a caller
    /// applies it.
    /// </summary>
    public Func<IQueryable<M2MOrderTest>, IQueryable<TestVolumePivotDTO>> Projection() {
      return _dao.GridProjection();
    }
    public IQueryable<M2MOrderTest> GetValidPivotTests() {
      return _dao.GetValidPivotTests();
    }

    public IList<IClinicalRangeResult> GetClinicalRange() {
      return _dao.GetClinicalRange();
    }
  }
}
