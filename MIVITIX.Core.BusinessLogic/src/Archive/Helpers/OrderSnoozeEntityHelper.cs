/*
 * Adds a repository extension that looks up the first snooze entity matching one employee and one
 * order.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class OrderSnoozeEntityHelper
    {
        /// <summary>
        /// Returns null when nothing matches; if several rows match, whichever GetAll yields first
        /// is returned.
        /// </summary>
        public static OrderSnoozeEntity Find(this IRepository<OrderSnoozeEntity> repository, int? userId, int orderId) =>
            repository.GetAll(false).FirstOrDefault(t => t.EmployeeId == userId && t.OrderId == orderId);
    }
}
