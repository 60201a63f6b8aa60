/*
 * Disposable data access that yields MissingInformationRequiredInfoDTO items for one
 * MissingInformationConfigDTO; unlike its neighbours, it does not extend the generic IDAO.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;

namespace MIVITIX.Core.Domain.Services.Billing.Reports.MissingInformation
{
	public interface IDAOMissingInformation : IDisposable
	{
		IEnumerable<MissingInformationRequiredInfoDTO> GetItems(MissingInformationConfigDTO config);
	}
}
