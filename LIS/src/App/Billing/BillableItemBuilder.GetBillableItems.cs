/*
 * Builds an order's billable items as one lazily produced sequence, drawing in a fixed order on
 * seven helper calls that share the same unit of work, order and context.
 */
namespace App.Billing;

using System.Collections.Generic;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Billing.HL7.Model;

internal static partial class BillableItemBuilder
{
    /// <summary>
    /// As an iterator, this method runs nothing until enumeration. Each helper is called only after
    /// the previous one's items are used up, so stopping early skips the later helpers.
    /// </summary>
    public static IEnumerable<BilleableItem> GetBillableItems(
        IUnitOfWork unitOfWork, Order order,
        HL7BillingTestExportMode
            exportMode, ConfirmResult context,
        bool includeInactive
    )
    {
        foreach (var item in CollectBillableItems(unitOfWork, order, exportMode, context, includeInactive))
            yield return item;
        foreach (var item in CollectAdditionalFeeItems(unitOfWork, order, context, includeInactive))
            yield return item;
        foreach (var item in CollectTravelFeeItems(unitOfWork, order, context, includeInactive))
            yield return item;
        foreach (var item in CollectOrganismItems(unitOfWork, order, context))
            yield return item;
        foreach (var item in CollectOrganismPanelItems(unitOfWork, order, context))
            yield return item;
        // The overload without export mode or the inactive flag runs before the five-argument one.
        foreach (var item in BuildBillableItems(unitOfWork, order, context))
            yield return item;
        foreach (var item in BuildBillableItems(unitOfWork, order, exportMode, context, includeInactive))
            yield return item;
    }
}
