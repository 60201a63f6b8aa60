/*
 * Returns worksheet DTOs for a set of order ids. The worksheet ids default to null, so callers may
 * omit them. It extends IDisposable.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Reports;
using System;
using MIVITIX.Core.DataTransferObjects.Results;

namespace MIVITIX.Core.Domain.Services.Reports.Worksheets
{
	public interface IDAOWorksheetReport : IDisposable
	{
		IEnumerable<WookSheetDTO> GetItems(IEnumerable<int> orderIds, IEnumerable<int> workSheetIds = null);
	}
}
