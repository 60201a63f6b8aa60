/*
 * Extension that reports whether the repository already holds a remark for the same billed entity
 * and reason code.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.", false)]
    public static class BilledEntityRemarkHelper
    {
        /// <summary>
        /// The match uses only BilledEntityId and ReasonCodeId; the remark's other fields play no
        /// part.
        /// </summary>
        public static bool Exist(this IRepository<BilledEntityRemark> repository, BilledEntityRemark billedEntityRemark)
        {
            return repository.GetAll(false).Any(t => t.BilledEntityId == billedEntityRemark.BilledEntityId &&
                                                t.ReasonCodeId == billedEntityRemark.ReasonCodeId);
        }
    }
}
