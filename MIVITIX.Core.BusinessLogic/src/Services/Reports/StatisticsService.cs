/*
 * Returns statistical order results for a set of client ids and an optional date range by
 * delegating to an IDAOStatistics that it creates and disposes.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Reports.Statistics;
using MIVITIX.Core.DataTransferObjects.Reports.Statistics;

namespace MIVITIX.Core.BusinessLogic.Services.Reports
{
  public class StatisticsService: IDisposable
  {
    private readonly IDAOStatistics _dao;
  
    public StatisticsService(string connectionString, SqlConfiguration configuration)
    {
      _dao = new DAOStatistics(connectionString, configuration);
    }

    public void Dispose()
    {
      _dao?.Dispose();
    }

    /// <summary>
    /// A null startDate or endDate is forwarded as is, and the DAO decides how an open bound is
    /// treated.
    /// </summary>
    public IEnumerable<StatisticalOrderDTO> GetStatisticalResults(IEnumerable<int> clientIds,
      DateTime? startDate, DateTime? endDate)
    {
      return _dao.GetStatisticalResults(clientIds, startDate, endDate);
    }
  }
}
