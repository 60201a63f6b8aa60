/*
 * Returns statistical order DTOs for a set of client ids and a nullable date range. It extends
 * IDisposable, so callers should dispose it.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Reports.Statistics;

namespace MIVITIX.Core.Domain.Services.Reports.Statistics
{
	public interface IDAOStatistics : IDisposable
	{
		IEnumerable<StatisticalOrderDTO> GetStatisticalResults(
			IEnumerable<int> clientIds, DateTime? startDate,
			DateTime? endDate);
	}
}
