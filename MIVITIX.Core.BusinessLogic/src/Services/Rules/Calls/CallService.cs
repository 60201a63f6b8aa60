/*
 * Gives read-only access to calls by forwarding pending call ids and call history to a DAOCall
 * built from the connection string and SQL configuration. The DAO lives as long as the service and
 * is released in Dispose.
 */
using System.Collections.Generic;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Calls;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Calls;

namespace MIVITIX.Core.BusinessLogic.Services.Rules.Calls
{
    public class CallService : ICallService
    {
        private readonly IDAOCall _dao;

        public CallService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCall(connectionString, configuration);
        }

        public IEnumerable<int> GetPendingCallIds()
        {
            return _dao.GetPendingCallIds();
        }

        public IEnumerable<CallDTO> GetCallHistory()
        {
            return _dao.GetCallHistory();
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }
    }
}
