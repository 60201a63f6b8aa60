/*
 * Reports whether any active QC control lacks a lot that is currently in effect. Before checking,
 * it deactivates and commits every lot whose effective window excludes the present. Dates are
 * compared with SqlFunctions.GetDate, so the current time comes from the database server inside
 * the translated query.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.QC;
using System;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class QCHelper
    {
        /// <summary>
        /// Calling this saves the lot deactivations as a side effect. When there are no active
        /// controls, All is true and the result is false.
        /// </summary>
        public static bool ExistControlWithExpiredLot(this IUnitOfWork context)
        {
            ChangeActiveStatusOnQCLots(context);

            return !context.GetRepository<QCControl>().GetActives().All(BuildControlWithActiveLot());
        }

        private static Expression<Func<QCControl, bool>> BuildControlWithActiveLot()
        {
            return c => c.QCLots.Any(l => l.QCLot.EffectiveDate <= SqlFunctions.GetDate() &&
                                          l.QCLot.ExpirationDate >= SqlFunctions.GetDate());
        }

        private static void ChangeActiveStatusOnQCLots(IUnitOfWork context)
        {
            foreach (var lot in context.GetRepository<QCLot>().GetAll(false)
                                                              .Where(l => l.EffectiveDate > SqlFunctions.GetDate() ||
                                                                          l.ExpirationDate < SqlFunctions.GetDate()))
            {
                lot.Active = false;
            }

            context.Commit(true);
        }
    }
}
