/*
 * Extension methods that turn the different kinds of transmission item sets into the order tests,
 * order ids, requisition ids or statistics rows they carry. GetOrderTests picks a private overload
 * by the set's runtime type, and each overload selects and filters tests using that set's own
 * flags. ValidTransmissionItems calls these methods and reports whether anything came back. Most
 * results are lazy LINQ chains, so the captured item set's flags and collections are read when the
 * caller enumerates, not when the method returns. GetTestTreeIds gives a test's own id plus its
 * parent chain, for the test-selection filters.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.DataTransferObjects.Reports.Statistics;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Transmissions
{
    internal static class TransmissionItemExtension
    {
        public static IEnumerable<M2MOrderTest> GetOrderTests(this TransmissionItems items)
        {
            // A subtype with no matching case leaves this empty sequence as the result.
            IEnumerable<M2MOrderTest> result = Enumerable.Empty<M2MOrderTest>();
            
            // Cases are tried from top to bottom, so if one listed type derives from another
            // listed later, the earlier case decides which overload runs.
            switch (items)
            {
                case LaboratoryOrderTransmissionItems laboratoryOrderTransmissionItems:
                    result = GetTestsFromTransmissionItems(laboratoryOrderTransmissionItems);
                    break;
                case LaboratoryResultTransmissionItems laboratoryResultTransmissionItems:
                    result = GetTestsFromTransmissionItems(laboratoryResultTransmissionItems);
                    break;
                case OrderTestTransmissionItems orderTestTransmissionItems:
                    result = GetTestsFromTransmissionItems(orderTestTransmissionItems);
                    break;
                case OrderWithResultTransmissionItems orderWithResultTransmissionItems:
                    result = GetTestsFromTransmissionItems(orderWithResultTransmissionItems);
                    break;
                case OrderTransmissionItems orderTransmissionItems:
                    result = GetTestsFromTransmissionItems(orderTransmissionItems);
                    break;
                case AdditionalCopyTransmissionItems additionalCopyTransmissionItems:
                    result = GetTestsFromTransmissionItems(additionalCopyTransmissionItems);
                    break;
            }

            return result;
        }
        
        /// <summary>
        /// The projection is lazy and reads Orders when it is enumerated.
        /// </summary>
        public static IEnumerable<int> GetOrderIds(this OrderTransmissionItems items)
        {
            return items.Orders.Select(x => x.Id);
        }

        /// <summary>
        /// Any() forces each lazy filter chain to run, so this answers whether the filtered result
        /// has at least one element; any subtype not listed gives false.
        /// </summary>
        public static bool ValidTransmissionItems(this TransmissionItems items)
        {
            switch (items)
            {
                case AdditionalCopyTransmissionItems _:
                case LaboratoryOrderTransmissionItems _:
                case LaboratoryResultTransmissionItems _:
                case OrderTestTransmissionItems _:
                case OrderWithResultTransmissionItems _:
                case OrderTransmissionItems _:
                    return items.GetOrderTests().Any();
                case OrderStatisticsTransmissionItems orderStatisticsTransmissionItems:
                    return orderStatisticsTransmissionItems.GetOrderStatistic().Any();
                case RequisitionTransmissionItems requisitionTransmissionItems:
                    return requisitionTransmissionItems.GetRequisitions().Any();
            }
            return false;
        }
        
        private static IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(AdditionalCopyTransmissionItems additionalCopyTransmissionItems)
        {
            // The as cast gives null when Copy is not an OrderAdditionalCopy, and every later step
            // then falls through to the empty result.
            var orderAdditionalCopy = additionalCopyTransmissionItems?.Copy as OrderAdditionalCopy;
            
            
            // Lazy, so the selection is read again on each Contains call below.
            var selectedTestIds = orderAdditionalCopy?.Tests
                .Where(t => t.IsSelected)
                .Select(t => t.TestId);
            
            // SelectAutomaticallyAllTests overrides the selection; otherwise only order tests with
            // a selected TestId are kept, e.g. selected ids {5, 9} and order tests 5, 7, 9 give
            // tests 5 and 9.
            var testsResult = orderAdditionalCopy?.SelectAutomaticallyAllTests == true
                ? orderAdditionalCopy.Order.Tests.ToList()
                : orderAdditionalCopy?.Order.Tests
                    .Where(x => selectedTestIds.Contains(x.TestId))
                    .ToList();

            return testsResult ?? Enumerable.Empty<M2MOrderTest>();
        }

        public static IEnumerable<int> GetRequisitions(this RequisitionTransmissionItems items)
        {
            return items.Requisitions.Select(x => x.Id);
        }
        
        /// <summary>
        /// Id and OrderId both take the order's Id; the order list is materialised, but each
        /// Results sequence stays lazy over that order's Tests.
        /// </summary>
        public static IEnumerable<StatisticalOrderDTO> GetOrderStatistic(this OrderStatisticsTransmissionItems items)
        {
            return items.Orders.Select(a => new StatisticalOrderDTO
            {
                Id = a.Id,
                OrderId = a.Id,
                OrderCode = a.CodeValue,
                OrderDate = a.OrderDate,
                CollectionDate = a.CollectionDate,
                Status = a.Status,
                BillingStatus = a.BillingStatus,
                Results = a.Tests.Select(r => new StatisticalResultDTO
                {
                    TestId = r.TestId,
                    TestCode = r.Test.Code,
                    TestName = r.Test.ShortName,
                    TestType = r.Test.Type,
                    Released = r.Released,
                    Status = r.Status,
                    MicroFlag = r.MicroFlag,
                    Result = r.ValidRun?.Result,
                    Cutoff = r.ValidRun?.Cutoff,
                    Flag = r.ValidRun?.Flag,
                    ReportAs = r.ValidRun?.ReportAs,
                    SpecialResult = r.ValidRun?.SpecialResult,
                    ToxicologyVerificationValue = r.ValidRun?.ToxicologyVerificationValue
                })
            }).ToList();
        }

        /// <summary>
        /// Tests narrows the orders' tests unless it is null or empty, or
        /// UseTestsSelectedJustForFilteringOrders is set, in which case all tests of the orders are
        /// returned.
        /// </summary>
        private static IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(OrderTransmissionItems items)
        {
            var tests = items.Orders.SelectMany(x => x.Tests);
            if (items.Tests != null && items.Tests.Count > 0 && !items.UseTestsSelectedJustForFilteringOrders)
            {
                // Keeps a test whose own id or any ancestor id matches a selected test, using the
                // chain from GetTestTreeIds.
                tests = tests.Where(t => items.Tests.Any(m => t.GetTestTreeIds().Any(i => m.Id == i)));
                
                // Together the two filters keep a test only when its own TestId is selected; e.g.
                // with selection {3}, child test 8 whose parent is 3 passes the first filter but
                // not this one.
                tests = tests.Where(t => items.Tests.Any(m => m.Id == t.TestId));
            }

            // An empty order list yields a new empty list instead of the lazy chain.
            return items.Orders == null || items.Orders.Count == 0
                ? new List<M2MOrderTest>() 
                : tests;
        }

        private static IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(OrderWithResultTransmissionItems items)
        {
            var tests = items.Orders.SelectMany(x => x.Tests);

         
                // Enumerates the orders' tests once to return early when there are none.
                if (!tests.Any())
                {
                return Enumerable.Empty<M2MOrderTest>();
            }
            if (items.Tests != null && items.Tests.Count > 0 && !items.UseTestsSelectedJustForFilteringOrders)
            {
                tests = tests.Where(t =>
                    items.Tests.Any(m => t.GetTestTreeIds().Any(i => m.Id == i)));
                
                
                tests = tests.Where(t => items.Tests.Any(m => m.Id == t.TestId));
            }

            // A test passes when pending results are explicitly included, its order is Complete,
            // or it is released or preliminarily released; Toxicology and Urinalysis tests are
            // dropped in every case. E.g. with IsIncludePendingResults null, an unreleased test on
            // an incomplete order is dropped.
            tests = tests.Where(t => (items.IsIncludePendingResults.HasValue && items.IsIncludePendingResults.Value ||
                               t.Order.Status == OrderStatus.Complete || t.Released ||
                               t.PreliminaryReleased) && t.Test.Type != TestType.Toxicology &&
                              t.Test.Type != TestType.Urinalysis);

            return tests;
        }

        /// <summary>
        /// Uses the set's own Tests list rather than the tests of its orders.
        /// </summary>
        private static IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(OrderTestTransmissionItems items)
        {
            var orderTests = items.Tests.AsQueryable();

            // A null or true IncludePendingResults leaves the list unfiltered; only an explicit
            // false keeps just complete or released tests.
            if (items.IncludePendingResults.HasValue)
            {
                if (!items.IncludePendingResults.Value)
                {
                    orderTests = orderTests.Where(t =>
                        t.Order.Status == OrderStatus.Complete || t.Released || t.PreliminaryReleased);
                }
            }

            return orderTests;
        }

        private static IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(LaboratoryOrderTransmissionItems items)
        {
            var orderTests = items.Orders.SelectMany(x => x.Tests);

            if (items.IncludePendingResults.HasValue)
            {
                if (!items.IncludePendingResults.Value)
                {
                    orderTests = orderTests.Where(t =>
                        t.Order.Status == OrderStatus.Complete || t.Released || t.PreliminaryReleased);
                }
            }
            // The type filter only applies when at least one Include flag is explicitly false;
            // with all flags null or true every test type passes.
            if (items.IncludeStandardTests.HasValue && !items.IncludeStandardTests.Value ||
                items.IncludeMicrobiologyTests.HasValue && !items.IncludeMicrobiologyTests.Value ||
                items.IncludeToxicologyTests.HasValue && !items.IncludeToxicologyTests.Value ||
                items.IncludePathologyTests.HasValue && !items.IncludePathologyTests.Value)
            {
                // Once active, a type passes only when its flag is explicitly true, so a null flag
                // now excludes it. Standard and Rapid share IncludeStandardTests, Urinalysis
                // follows IncludeToxicologyTests, and Screen and OrderPanel always pass. E.g.
                // IncludeStandardTests false with the others null leaves only Screen and
                // OrderPanel tests.
                orderTests = orderTests.Where(t =>
                    (t.Test.Type == TestType.Standard || t.Test.Type == TestType.Rapid) &&
                     items.IncludeStandardTests.HasValue && items.IncludeStandardTests.Value ||
                    t.Test.Type == TestType.Microbiolog &&
                     items.IncludeMicrobiologyTests.HasValue && items.IncludeMicrobiologyTests.Value ||
                    t.Test.Type == TestType.Toxicology &&
                     items.IncludeToxicologyTests.HasValue && items.IncludeToxicologyTests.Value ||
                    t.Test.Type == TestType.Urinalysis &&
                     items.IncludeToxicologyTests.HasValue && items.IncludeToxicologyTests.Value ||
                    t.Test.Type == TestType.Pathology &&
                     items.IncludePathologyTests.HasValue && items.IncludePathologyTests.Value ||
                    t.Test.Type == TestType.Screen ||
                    t.Test.Type == TestType.OrderPanel
                );
            }

            return orderTests;
        }

        /// <summary>
        /// Applies the pending filter, then the test selection, then the same type filter as the
        /// laboratory order overload.
        /// </summary>
        private static IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(LaboratoryResultTransmissionItems items)
        {
            var resultTests = items.Orders.SelectMany(x => x.Tests);

            if (items.IncludePendingResults.HasValue)
            {
                if (!items.IncludePendingResults.Value)
                {
                    resultTests = resultTests.Where(t =>
                        t.Order.Status == OrderStatus.Complete || t.Released || t.PreliminaryReleased);
                }
            }

            if (items.Tests != null && items.Tests.Any() && !items.UseTestsSelectedJustForFilteringOrders)
            {
                // Unlike the order overloads, this matches only the test's own TestId and does not
                // look at parent tests.
                resultTests = resultTests.Where(x => items.Tests.Select(t => t.Id).Contains(x.TestId));
            }

            if (items.IncludeStandardTests.HasValue && !items.IncludeStandardTests.Value ||
                items.IncludeMicrobiologyTests.HasValue && !items.IncludeMicrobiologyTests.Value ||
                items.IncludeToxicologyTests.HasValue && !items.IncludeToxicologyTests.Value ||
                items.IncludePathologyTests.HasValue && !items.IncludePathologyTests.Value)
            {
                resultTests = resultTests.Where(t =>
                    (t.Test.Type == TestType.Standard || t.Test.Type == TestType.Rapid) &&
                     items.IncludeStandardTests.HasValue && items.IncludeStandardTests.Value ||
                    t.Test.Type == TestType.Microbiolog &&
                     items.IncludeMicrobiologyTests.HasValue && items.IncludeMicrobiologyTests.Value ||
                    t.Test.Type == TestType.Toxicology &&
                     items.IncludeToxicologyTests.HasValue && items.IncludeToxicologyTests.Value ||
                    t.Test.Type == TestType.Urinalysis &&
                     items.IncludeToxicologyTests.HasValue && items.IncludeToxicologyTests.Value ||
                    t.Test.Type == TestType.Pathology &&
                     items.IncludePathologyTests.HasValue && items.IncludePathologyTests.Value ||
                    t.Test.Type == TestType.Screen ||
                    t.Test.Type == TestType.OrderPanel
                );
            }

            return resultTests;
        }
        
        /// <summary>
        /// As an iterator, the null check runs on first enumeration; the test's own id always comes
        /// first, followed by its parents.
        /// </summary>
        public static IEnumerable<int> GetTestTreeIds(this M2MOrderTest m2MOrderTest)
        {
            if (m2MOrderTest == null)
                yield break;

            // Include current Test Id
            yield return m2MOrderTest.TestId;

            // Include Parent Test Id
            for (var m = m2MOrderTest;
                m != null && m.ParentTestId.HasValue;
                m = m.Order.Tests.FirstOrDefault(t => t.TestId == m.ParentTest.Id))
            {
                // Each step yields the parent id and then moves to the test in the same order
                // whose TestId matches ParentTest.Id, so ParentTest must be loaded. E.g. test 12
                // with parent 7, test 7 with parent 3, and no test 3 in the order gives 12, 7, 3.
                yield return m.ParentTestId.Value;
            }
        }
    }
}
