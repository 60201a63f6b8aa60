/*
 * Marked obsolete, these extensions set the billing level on procedure and order-test links. One
 * overload selects links by procedure id and test id pairs. The other selects every link of one
 * order.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class M2MProcedureM2MOrderTestHelper
    {
        /// <summary>
        /// Item1 of each pair is the procedure id. Item2 is the test id of the linked order test,
        /// not the order test's own id.
        /// </summary>
        public static void UpdateIncludedInInvoice(this IEnumerable<M2MProcedureM2MOrderTest> items, ICollection<Tuple<int, int>> ids, BillChargeStatus status)
        {
            var selected = items.Where(t =>
                ids.Any(m => m.Item1 == t.ProcedureId && m.Item2 == t.M2MOrderTest.TestId));

            foreach (var item in selected)
                item.BillingLevel = status;
        }

        /// <summary>
        /// Links already at the target status are skipped, so only links that change are written.
        /// </summary>
        public static void UpdateIncludedInInvoice(this IEnumerable<M2MProcedureM2MOrderTest> items, int orderId, BillChargeStatus status)
        {
            var selected = items.Where(t => t.M2MOrderTest.OrderId == orderId && t.BillingLevel != status);

            foreach (var item in selected)
                item.BillingLevel = status;
        }
    }
}
