/*
 * Produces billable items for an order and records procedure charges in the order's HL7 FT1 item
 * list. A procedure item is added only when no existing item matches it, and the Confirm scope
 * decides which match check applies.
 */
#region using directives

using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Billing.HL7.Model;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion using directives

namespace App.Billing
{
    internal static partial class BillableItemBuilder
    {
        internal static IEnumerable<BilleableItem> BuildBillableItems(IUnitOfWork unitOfWork, Order order, ConfirmResult filterMode)
        {
            // Items are produced only when the returned sequence is enumerated, using the given
            // unit of work, order and filter mode.
            return new BillableItemIterator(-2) { UnitOfWork = unitOfWork, SourceOrder = order, FilterMode = filterMode };
        }

        private static bool TryAddProcedureItem(this Order order, int procedureId, int testId, ConfirmResult scope)
        {
            var match = new ProcedureMatch();
            match.ProcedureId = procedureId;
            if (scope == ConfirmResult.Confirm)
            {
                // In Confirm scope an existing matching procedure item blocks the add and yields
                // false, and a new item also records the test.
                if (order.HL7FT1BilleableItems.Any(match.IsProcedureItem))
                {
                    return false;
                }
                var item = new HL7FT1BilleableItem
                {
                    ProcedureId = match.ProcedureId,
                    Type = BillableType.Procedure,
                    ExportedDatetime = DateTime.Now,
                    TestId = testId
                };
                order.HL7FT1BilleableItems.Add(item);
            }
            else if (!order.HL7FT1BilleableItems.Any(match.IsProcedureItemCheck))
            {
                // Other scopes use the IsProcedureItemCheck test and leave TestId unset. They
                // return true whether or not an item was added.
                var item = new HL7FT1BilleableItem
                {
                    ProcedureId = match.ProcedureId,
                    Type = BillableType.Procedure,
                    ExportedDatetime = DateTime.Now
                };
                order.HL7FT1BilleableItems.Add(item);
            }
            return true;
        }
    }
}
