/*
 * Turns an order's billing rule charges into billable items, lazily, as an iterator. Confirm mode
 * reads pending charges and any other mode reads billed ones. A charge with no CPT code yields a
 * bare rule item. A coded charge must first pass AddTestBillableItem and then carries price,
 * amount, order number, ABN code and ordering physician details.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Billing.HL7.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal static partial class BillableItemBuilder
    {
        /// <summary>
        /// This method returns the billing rule charges of an order as billable items
        /// </summary>
        internal static IEnumerable<BilleableItem> GetFacilityCharges(
            IUnitOfWork unitOfWork,
            Order order,
            HL7BillingTestExportMode exportMode,
            ConfirmResult mode,
            bool filterByRule)
        {
            // first pull all billing rule charges for the order. 
            IQueryable<BillingRuleCharge> charges;
            // Only ConfirmResult.Confirm selects Pending charges, and every other value selects
            // Billed charges.
            if (mode == ConfirmResult.Confirm)
            {
                charges = unitOfWork.GetRepository<BillingRuleCharge>().GetAll(false).Where(f => f.OrderId == order.Id && f.Status == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending);
            }
            else
            {
                charges = unitOfWork.GetRepository<BillingRuleCharge>().GetAll(false).Where(f => f.OrderId == order.Id && f.Status == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Billed);
            }

            // Because the method yields, the query runs only when the caller enumerates the
            // result, and it runs again on each new enumeration.
            foreach (var x in charges)
            {
                var billableCptCode = x.CptCode;

                // Charges without a CPT code skip the AddTestBillableItem check and leave Price,
                // Amount and Units at their defaults.
                if (billableCptCode == null)
                {
                    yield return new BilleableItem()
                    {
                        Name = x.BillingRule.Name,
                        Code = string.Empty,
                        Type = BillableType.BillingRule.ToString(),
                        CptCode = string.Empty,
                    };

                    continue;
                }

                // exportMode and filterByRule are used only by this check; a false result drops
                // the charge.
                if (!AddTestBillableItem(
                    order,
                    x.BillingRuleId,
                    exportMode,
                    mode,
                    filterByRule))
                {
                    continue;
                }

                // Amount is price times units, so a price of 12.50 with 3 units gives 37.50;
                // missing physician details become empty strings.
                var billableItem = new BilleableItem()
                {
                    Name = x.BillingRule.Name,
                    Code = string.Empty,
                    Type = BillableType.BillingRule.ToString(),
                    CptCode = billableCptCode.Code,
                    Price = billableCptCode.Price,
                    Amount = billableCptCode.Price * x.Units,
                    Units = x.Units,
                    FillerOrderNumber = order.CodeValue,
                    AdvancedAmbulatoryCode = order.ABNStatus == ABNStatus.Required ? ResourceStrings.GetString2(82413) : ResourceStrings.GetString2(82410),
                    PerformedByIdentifier = x.OrderingPhysician?.NPI ?? string.Empty,
                    PerformedByFirstname = x.OrderingPhysician?.FirstName ?? string.Empty,
                    PerformedByLastname = x.OrderingPhysician?.LastName ?? string.Empty
                };

                yield return billableItem;
            }
        }
    }
}
