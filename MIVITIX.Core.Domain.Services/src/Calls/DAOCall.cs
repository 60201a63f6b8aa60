using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.Domain.Services.Calls
{
    public class DAOCall : DAO<Call>, IDAOCall
    {
        public DAOCall(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Active calls not made yet (no call time).
        /// </summary>
        public IEnumerable<int> GetPendingCallIds()
        {
            return GetActives().Where(x => x.CallTime == null).Select(x => x.Id).ToList();
        }

        /// <summary>
        /// Calls already made, latest first.
        /// </summary>
        public IEnumerable<CallDTO> GetCallHistory()
        {
            return GetAll(true).Where(x => x.CallTime != null).OrderByDescending(x => x.CallTime)
                .ProjectTo<CallDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
        }
    }
}
