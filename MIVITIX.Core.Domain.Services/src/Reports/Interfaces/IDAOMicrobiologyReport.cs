/*
 * Returns epidemiology report DTOs for a set of ids. It extends IDisposable, so callers should
 * dispose it.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;
using System;

namespace MIVITIX.Core.Domain.Services.Reports.Interfaces
{
	public interface IDAOMicrobiologyReport : IDisposable
	{
		IEnumerable<EpidemiologyReportDTO> GetItems(IEnumerable<int> ids);
	}
}
