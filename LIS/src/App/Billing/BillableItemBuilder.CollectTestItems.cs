/*
 * Builds the billable items for one level of an order's tests, then descends into nested panels.
 * Tests picked by IsActiveChildTest for billingIndex are matched to an active CPT mapping. Each
 * panel picked by IsActiveChildTypedTest is passed back in as the new billingIndex, so a level's
 * direct tests come out before the contents of its panels. Items are produced lazily, so nothing
 * is queried until the caller enumerates.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.LIS.Billing.HL7.Model;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal static partial class BillableItemBuilder
    {
        /// <summary>
        /// testIndex is the unit count on every priced item; exportMode, context and filterByRule
        /// are only passed on to AddTestChargeItem.
        /// </summary>
        private static IEnumerable<BilleableItem> CollectTestItems(int billingIndex, Order order, int testIndex, HL7BillingTestExportMode exportMode, ConfirmResult context, bool filterByRule, IUnitOfWork unitOfWork)
        {
            var childTests = order.Tests.Where(o => IsActiveChildTest(o, billingIndex));
            // The selected tests' ids narrow the active CPT mappings to this level.
            var m2MBilleableItems = childTests
                .Select(o => o.TestId)
                .ToArray();

            // Obtén la lista de códigos CPT asociados a la orden
            var allM2MBillingCptCodeTests = unitOfWork.GetRepository<M2MBillingCptCodeTest>().GetActives()
                .Where(m2MBillingCptCodeTest => m2MBilleableItems.Contains(m2MBillingCptCodeTest.TestId));

            foreach (var m2MOrderTest in childTests)
            {
                // If a test has several active mappings, only the first one returned is billed.
                var m2MBillingCptCodeTest = allM2MBillingCptCodeTests.Where(m => m.TestId == m2MOrderTest.TestId).FirstOrDefault();

                // Only mapped tests go through AddTestChargeItem, so a test with no mapping is
                // never skipped here.
                if (m2MBillingCptCodeTest != null && !AddTestChargeItem(order, m2MOrderTest.TestId, exportMode, context, filterByRule))
                    continue;

                // Example: a CPT price of 25 with testIndex 3 gives Price 25, Units 3 and Amount
                // 75; missing physician data becomes empty strings.
                yield return m2MBillingCptCodeTest == null
                    // Cuando falla el CPT de alguna prueba, se retorna el código de la prueba (el actual en el catálogo de pruebas).
                    ? new BilleableItem
                    {
                        Name = m2MOrderTest.Test.Name,
                        Code = m2MOrderTest.Test.Code,
                        Type = BillableType.Test.ToString(),
                        CptCode = string.Empty,
                    }
                    : new BilleableItem
                    {
                        Name = m2MOrderTest.Test.Name,
                        Code = m2MOrderTest.Test.Code,
                        Type = BillableType.Test.ToString(),
                        CptCode = m2MBillingCptCodeTest.CptCode.Code,
                        Price = m2MBillingCptCodeTest.CptCode.Price,
                        Amount = m2MBillingCptCodeTest.CptCode.Price * testIndex,
                        Units = testIndex,
                        FillerOrderNumber = order.CodeValue,
                        PerformedByIdentifier = m2MOrderTest.Physician?.NPI ?? string.Empty,
                        PerformedByFirstname = m2MOrderTest.Physician?.FirstName ?? string.Empty,
                        PerformedByLastname = m2MOrderTest.Physician?.LastName ?? string.Empty,
                    };
            }

            var panels = order.Tests
                .Where(o => IsActiveChildTypedTest(o, billingIndex))
                .Select(o => o.TestId);

            foreach (var panelTestId in panels)
            {
                // Each panel's test id becomes the parent index for the next level, so panels
                // inside panels are expanded recursively.
                foreach (var billeableItem in CollectTestItems(panelTestId, order, testIndex, exportMode, context, filterByRule, unitOfWork))
                {
                    yield return billeableItem;
                }
            }
        }
    }
}
