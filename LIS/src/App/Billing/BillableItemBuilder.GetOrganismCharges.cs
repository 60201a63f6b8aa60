/*
 * Builds billable items for an order's organism charges, reading charge rows through the unit of
 * work's repository. The filter picks which status to read, and each matching charge becomes at
 * most one item. Items are produced lazily, so the query runs only when the caller enumerates the
 * result.
 */
namespace App.Billing
{
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Billing.HL7.Model;
    using System.Collections.Generic;
    using System.Linq;

    internal static partial class BillableItemBuilder
    {
        /// <summary>
        /// Because of yield return, the unit of work must still be usable while the caller
        /// enumerates.
        /// </summary>
        internal static IEnumerable<BilleableItem> GetOrganismCharges(Order order, IUnitOfWork unitOfWork, ConfirmResult filter)
        {
            var repository = unitOfWork.GetRepository<OrganismCharge>();
            var baseData = repository.GetAll(false);

            // Confirm selects pending charges, and any other filter value selects charges billed
            // with error.
            IQueryable<OrganismCharge> query = filter == ConfirmResult.Confirm
                ? baseData.Where(i => i.OrderId == order.Id && i.Status == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending)
                : baseData.Where(i => i.OrderId == order.Id && i.Status == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.BilledWithError);

            foreach (var charge in query)
            {
                // A charge without a CPT code yields an item with an empty CptCode, and its price,
                // amount and units are left at their defaults.
                if (charge.CptCode == null)
                {
                    yield return new BilleableItem
                    {
                        Name = charge.Organism.Name,
                        Code = charge.Organism.Code,
                        Type = BillableType.ResultOrganism.ToString(),
                        CptCode = string.Empty
                    };
                }
                else
                {
                    // The charge is skipped unless this call returns true.
                    var hasBeenBilled = AddOrganismTestItem(order, charge.OrganismId, charge.TestId, filter);
                    if (!hasBeenBilled)
                    {
                        continue;
                    }
                    // Amount equals Price because Units is fixed at 1.
                    yield return new BilleableItem
                    {
                        Code = charge.Organism.Code,
                        Name = charge.Organism.Name,
                        Type = BillableType.ResultOrganism.ToString(),
                        CptCode = charge.CptCode.Code,
                        Price = charge.CptCode.Price,
                        Amount = charge.CptCode.Price,
                        Units = 1,
                        FillerOrderNumber = order.CodeValue,
                        PerformedByIdentifier = string.Empty,
                        PerformedByFirstname = string.Empty,
                        PerformedByLastname = string.Empty
                    };
                }
            }
        }
    }
}
