/*
 * Extension that reports whether the repository already holds an adjustment for the same billed
 * entity and reason code.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.", false)]
    public static class BilledEntityAdjustmentHelper
    {
        /// <summary>
        /// Only BilledEntityId and ReasonCodeId are compared, so a row that differs in any other
        /// field still counts as a match.
        /// </summary>
        public static bool Exist(this IRepository<BilledEntityAdjustment> repository, BilledEntityAdjustment billedEntityAdjustment)
        {
            return repository.GetAll(false).Any(t => t.BilledEntityId == billedEntityAdjustment.BilledEntityId &&
                                                     t.ReasonCodeId == billedEntityAdjustment.ReasonCodeId);
        }
    }
}
