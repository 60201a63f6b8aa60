/*
 * Lists the distinct orders behind an invoice order's billed entities and skips entities that have
 * no order.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class InvoiceExtension
{
    public static IEnumerable<Order> GetOrders(this InvoiceOrder self)
    {
        return self.BilledEntities.Select(t => t.BillableEntity.Order).Where(t => t != null).Distinct();
    }
}
