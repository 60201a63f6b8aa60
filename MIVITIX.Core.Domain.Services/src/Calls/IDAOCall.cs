/*
 * Declares call data access on the generic IDAO for Call, adding the ids of pending calls and the
 * call history as CallDTO.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

namespace MIVITIX.Core.Domain.Services.Calls
{
	public interface IDAOCall : IDAO<Call>, IDisposable
	{
		IEnumerable<int> GetPendingCallIds();
		IEnumerable<CallDTO> GetCallHistory();
	}
}
