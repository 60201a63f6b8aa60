/*
 * Lazily yields billable organism items for one order from its sensitivity charges, reading active
 * charges when the export scope is Confirm and billed charges for any other scope. A charge
 * without a CPT code yields an unpriced item with an empty CPT code. A charge with a CPT code
 * yields a priced item only if AddOrganismPanelItem accepts its organism and test.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Billing.HL7.Model;

namespace App.Billing;

internal static partial class BillableItemBuilder
{
    private static IEnumerable<BilleableItem> CollectOrganismPanelItems(Order order, ConfirmResult exportScope, IUnitOfWork unitOfWork)
    {
        var sensitivityCharges = exportScope == ConfirmResult.Confirm
            ? unitOfWork.GetRepository<SensitivityCharge>()
                .GetAll(false)
                .Where(x => x.OrderId == order.Id && x.Status == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Active)
            : unitOfWork.GetRepository<SensitivityCharge>()
                .GetAll(false)
                .Where(x => x.OrderId == order.Id && x.Status == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Billed);

        // The counter advances only when an item is yielded, so names run "Organism 1", "Organism
        // 2" across both item kinds with no gaps.
        var itemNum = 1;
        foreach (var sensitivityCharge in sensitivityCharges)
        {
            var cptCode = sensitivityCharge.CptCode;

            if (cptCode == null)
            {
                yield return new BilleableItem
                {
                    Name = $"{BillableType.Organism} {itemNum++}",
                    Code = sensitivityCharge.Organism.Code,
                    Type = BillableType.Organism.ToString(),
                    CptCode = string.Empty
                };
                continue;
            }

            // A charge rejected here is skipped without using up a number.
            if (!AddOrganismPanelItem(order, sensitivityCharge.OrganismId, sensitivityCharge.TestId, exportScope))
            {
                continue;
            }

            // Price and Amount both take the CPT price because Units is fixed at 1.
            yield return new BilleableItem
            {
                Code = sensitivityCharge.Organism.Code,
                Name = $"{BillableType.Organism} {itemNum++}",
                Type = BillableType.Organism.ToString(),
                CptCode = cptCode.Code,
                Price = cptCode.Price,
                Amount = cptCode.Price,
                Units = 1,
                FillerOrderNumber = order.CodeValue,
                PerformedByIdentifier = string.Empty,
                PerformedByFirstname = string.Empty,
                PerformedByLastname = string.Empty
            };
        }
    }
}
