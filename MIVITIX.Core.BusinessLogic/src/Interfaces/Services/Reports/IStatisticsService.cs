/*
 * Declares a disposable service that returns statistical order rows for client ids over a nullable
 * date range.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Statistics;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface IStatisticsService : IDisposable
    {
        IEnumerable<StatisticalOrderDTO>GetStatisticalResults(IEnumerable<int> clientIds, DateTime? startDate, DateTime? endDate);
    }
}
