/*
 * Builds preview transmissions for a report rule against a chosen set of order ids and returns the
 * order tests those transmissions would carry. Each public preview method loads the rule through
 * the unit of work and runs one private builder: missing information, order logs or laboratory
 * results. The builder filters the client's active orders by the rule's date, tests, units and
 * physicians and builds a ReportTransmission per active destination; the caller keeps only the
 * first. GetOrderTests then picks an overload by the runtime type of the transmission's items,
 * which applies that type's pending-result, test-list and test-category filters. One unit of work,
 * created in the constructor, serves every query and is released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.BusinessLogic.Services.Settings;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services;
using MIVITIX.Core.Shared.Enums;
using OrderTransmissionItems = MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems.OrderTransmissionItems;

namespace MIVITIX.Core.BusinessLogic.Services.Transmissions
{
    /// <summary>
    /// Owns the unit of work it creates, so callers should dispose each instance once its previews
    /// are read.
    /// </summary>
    public class TransmissionTestingServices : IDisposable
    {
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Shared error text that all three public preview methods return when their builder yields
        /// no ReportTransmission.
        /// </summary>
        private const string TransmissionErrorMessage = "The Transmission can't be converted to ReportTransmission";

        /// <summary>
        /// Opens an Entity Framework unit of work on the given connection string; it lives until
        /// Dispose is called.
        /// </summary>
        public TransmissionTestingServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new Domain.Data.EntityFramework.EfUnitOfWork(connectionString);
        }

        public TransmissionPreviewResult GetBillingMissingInfoTrasmissionData(int reportRuleId, List<int> orderIds)
        {
            var rule = _context.GetRepository<ReportRule>().GetById(reportRuleId);
            // Every builder below constructs ReportTransmission objects, so a null here means the
            // sequence was empty: no requested order matched the rule, or the rule has no active
            // destination.
            var trasmission = GetMissingInformationByOrder(rule, orderIds).FirstOrDefault() as ReportTransmission;
            if (trasmission == null)
            {
                return new TransmissionPreviewResult
                {
                    ErrorMessage = TransmissionErrorMessage,
                    OrderTests = Enumerable.Empty<M2MOrderTest>()
                };
            }
            // GetOrderTests can return null for additional-copy items, and the fallback keeps
            // OrderTests non-null for the caller.
            return new TransmissionPreviewResult
            {
                OrderTests = GetOrderTests(trasmission.Items) ?? Enumerable.Empty<M2MOrderTest>()
            };
        }

        public TransmissionPreviewResult GetOrderLogTrasmissionData(int reportRuleId, List<int> orderIds)
        {
            var rule = _context.GetRepository<ReportRule>().GetById(reportRuleId);
            // The order-log builder skips the missing-information check, so orders qualify here
            // that the billing preview above would drop.
            var trasmission = GetByOrderLogs(rule, orderIds).FirstOrDefault() as ReportTransmission;
            if (trasmission == null)
            {
                return new TransmissionPreviewResult
                {
                    ErrorMessage = TransmissionErrorMessage,
                    OrderTests = Enumerable.Empty<M2MOrderTest>()
                };
            }
            return new TransmissionPreviewResult
            {
                OrderTests = GetOrderTests(trasmission.Items) ?? Enumerable.Empty<M2MOrderTest>()
            };

        }

        public TransmissionPreviewResult GetOrderTrasmissionData(int reportRuleId, List<int> orderIds)
        {
            var orderId = orderIds.First();
            var rule = _context.GetRepository<ReportRule>().GetById(reportRuleId);
            // GetLaboratoryResults is an iterator, so FirstOrDefault runs its queries only until
            // the first transmission is yielded. It gives null when no order matches, when only
            // REPORT or STUDY tests remain, or when no destination is active.
            var trasmission = GetLaboratoryResults(rule, orderIds).FirstOrDefault() as ReportTransmission;
            if (trasmission == null)
            {
                return new TransmissionPreviewResult
                {
                    ErrorMessage = TransmissionErrorMessage,
                    OrderTests = Enumerable.Empty<M2MOrderTest>()
                };
            }
            return new TransmissionPreviewResult
            {
                OrderTests = GetOrderTests(trasmission.Items) ?? Enumerable.Empty<M2MOrderTest>()
            };
        }

        private IEnumerable<Transmission> GetMissingInformationByOrder(ReportRule rule, List<int> porderIds)
        {
            // Only orders of the rule's client created on or after the rule's own creation date
            // are considered.
            var ruleDate = rule.CreationDate;
            var clientId = rule.ClientId;
            var client = rule.Client;
            var testIds =
             rule.Tests.Select(t => t.Id).ToArray();
            // An empty rule test list means every test qualifies, and an empty physician list
            // turns the physician filter off.
            var allTests = testIds.Length == 0;
            var physiciansId = rule.Physicians.Select(p => p.Id).ToList();
            var filterPhysicians = physiciansId.Any();

            Expression<Func<Order, bool>> orderPredicate =
                o => o.PatientClientId == clientId
                     && o.CreationDate >= ruleDate;

            // Client, date and the requested ids are applied in the database; the test and
            // physician filter below runs on the loaded list.
            var orders = _context.GetRepository<Order>()
                .GetActives().Where(orderPredicate).Where(t=> porderIds.Contains(t.Id)).ToList();

            if (orders.Count <= 0)
            {
                return Enumerable.Empty<Transmission>();
            }

            // An order is kept when the rule has no tests or the order has one of the rule's tests,
            // and the rule has no physician filter or any of the order's physicians is one of the
            // rule's physicians. For example, with tests {5} and physicians {9}, an order holding
            // test 5 but no physician 9 is dropped.
            var filteredOrders = orders.Where(o => (allTests ||
                                                    o.Tests.Any(t => testIds.Contains(t.TestId))) &&
                                                   (!filterPhysicians || o.Physicians.Any(p => physiciansId.Contains(p.Id))))
                .ToList();
            if (filteredOrders.Count <= 0)
            {
                return Enumerable.Empty<Transmission>();
            }

            var orderIds = filteredOrders.Select(t => t.Id);

            using (var service = new MissingInformationServices(_context))
            {
                // The id list is replaced by the ids the service returns, so an order survives
                // only if it passed both the rule filter and this check; for example, filtered
                // orders {1,2,3} with {2} returned leaves only order 2.
                orderIds = service.GetOrderMissingInformation(orderIds).ToList();
                filteredOrders = filteredOrders.Where(t => orderIds.Contains(t.Id)).ToList();
                if (filteredOrders.Count <= 0)
                {
                    return Enumerable.Empty<Transmission>();
                }
                // One items object holding all remaining orders is shared by the transmission of
                // every destination.
                var items = new OrderTransmissionItems(filteredOrders, rule.Tests, rule.UseTestsSelectedJustForFilteringOrders);

                // Read once so that all transmissions built below carry the same creation time.
                var dateTime = _context.GetUTCServerTime();

                // Yields one ReportTransmission per active destination; inactive destinations
                // produce none, and with none active the sequence is empty.
                return
                    from destination in rule.Destinations.Where(t => t.Active)
                    let transmission = new ReportTransmission(rule.ReportType, new TransmissionTarget(destination), items)
                    {
                        CreationDate = dateTime,
                        FileMetadata = new List<TransmissionFileMetadata>(),
                        CustomReportId = rule.CustomReportId,
                        Scope = TransmissionScope.Observation,
                        Clients = new List<Client> { client }
                    }
                    select transmission;
            }
        }

        private IEnumerable<Transmission> GetByOrderLogs(ReportRule rule, List<int> orderIds)
        {
            const OrderStatus canceledStatus = OrderStatus.CANCELED;
            var ruleDate = rule.CreationDate;
            var clientId = rule.ClientId;
            var client = rule.Client;
            var testIds =
              rule.Tests.Select(t => t.Id).ToArray();
            var unitIds = rule.Units.Select(t => t.Id).ToArray();
            var allTests = testIds.Length == 0;
            var physiciansId = rule.Physicians.Select(p => p.Id).ToList();
            var filterPhysicians = physiciansId.Any();

            // Restricts orders to the rule's client and to those created on or after the rule's
            // creation date.
            Expression<Func<Order, bool>> orderPredicate =
                o => o.PatientClientId == clientId
                     && o.CreationDate >= ruleDate &&
                     (o.ModifiedDate == null || o.ModifiedDate != null || o.Status == canceledStatus);

            // Starts as a pass-all predicate so the query chain is the same when the rule lists no
            // units; with units, an order needs a patient room whose unit is one of them.
            Expression<Func<Order, bool>> unitPredicate = o => true;
            if (unitIds.Length > 0)
            {
                unitPredicate =
                    o => o.PatientRoomId.HasValue && o.PatientRoom.UnitId.HasValue &&
                         unitIds.Contains(o.PatientRoom.UnitId.Value);
            }

            var orders = _context.GetRepository<Order>()
                .GetActives().Where(t => orderIds.Contains(t.Id)).Where(orderPredicate).Where(unitPredicate).ToList();

            if (orders.Count <= 0)
            {
                return Enumerable.Empty<Transmission>();
            }

            // Same in-memory test and physician filter as in the missing-information builder.
            var filteredOrders = orders.Where(o => (allTests ||
                                                    o.Tests.Any(t => testIds.Contains(t.TestId))) &&
                                                   (!filterPhysicians || o.Physicians.Any(p => physiciansId.Contains(p.Id))))
                .ToList();
            if (filteredOrders.Count <= 0)
            {
                return Enumerable.Empty<Transmission>();
            }

            // Unlike the missing-information builder, items are built straight from the filtered
            // orders with no further check.
            var items = new OrderTransmissionItems(filteredOrders, rule.Tests, rule.UseTestsSelectedJustForFilteringOrders);

            var dateTime = _context.GetUTCServerTime();

            return from destination in rule.Destinations.Where(t => t.Active)
                   let transmission = new ReportTransmission(rule.ReportType, new TransmissionTarget(destination), items)
                   {
                       CreationDate = dateTime,
                       FileMetadata = new List<TransmissionFileMetadata>(),
                       CustomReportId = rule.CustomReportId,
                       Scope = TransmissionScope.Observation,
                       Clients = new List<Client> { client }
                   }
                   select transmission;
        }

        private IEnumerable<Transmission> GetLaboratoryResults(ReportRule rule, List<int> orderIds)
        {
            var clientId = rule.ClientId;
            var testIds = rule.Tests.Select(t => t.Id).ToList();
            var unitIds =
                rule.Units.Select(t => t.Id).ToArray();
            var physiciansId =
                rule.Physicians.Select(p => p.Id).ToArray();

            // Because && binds tighter than ||, this matches a canceled order with any non-group
            // test, or any order with a non-group test that is cancelled and has a cancel date.
            Expression<Func<Order, bool>> pendingPredicate =
                o => o.Status == OrderStatus.CANCELED &&
                     o.Tests.Any(m => m.Test.Type != TestType.GROUP) ||
                     o.Tests.Any(m =>
                         m.Test.Type != TestType.GROUP && m.Cancelled && m.CancelledDate != null);

            // Matches a non-canceled order with a released or preliminarily released test from the
            // rule's list (any test when the list is empty); when IsFinalOnly is true the order
            // must also be FINAL.
            Expression<Func<Order, bool>> partialPredicate =
                o => o.Status != OrderStatus.CANCELED && (!rule.IsFinalOnly.HasValue || !rule.IsFinalOnly.Value || o.Status == OrderStatus.FINAL) && o.Tests.Any(t => (t.Released || t.PreliminaryReleased) && (!testIds.Any() || testIds.Contains(t.TestId)));

            // An order passes when either the partial or the pending predicate holds, after the
            // client and rule-date filters.
            var query = _context.GetRepository<Order>().GetActives().Where(o => o.CreationDate >= rule.CreationDate && o.PatientClientId == clientId)
                    .Where(LinqKit.PredicateBuilder.Or(partialPredicate, pendingPredicate));

            if (unitIds.Length > 0)
            {
                query =
                    query.Where(
                        o => o.PatientRoomId.HasValue && o.PatientRoom.UnitId.HasValue &&
                             unitIds.Contains(o.PatientRoom.UnitId.Value));
            }
            // Separate from the check in partialPredicate: here any test of the order from the
            // rule's list suffices, released or not, and it also applies to orders matched only by
            // the pending predicate.
            if (testIds.Any())
            {
                query = query.Where(o => o.Tests.Any(t => testIds.Contains(t.TestId)));
            }

            if (physiciansId.Length > 0)
            {
                query =
                    query.Where(o => o.Physicians.Any(p => physiciansId.Contains(p.Id)));
            }

            // Only ids are read here after intersecting with the requested orders; the full orders
            // are loaded again below.
            var ordersIds =
                query.Where(t => orderIds.Contains(t.Id)).Select(m => m.Id).ToList();

            if (!ordersIds.Any())
            {
                // Ending the iterator without items makes the caller's FirstOrDefault return null
                // and produce the error message.
                yield break;
            }

            // The rule's inclusion flags and test list are copied onto the items, and
            // GetOrderTests later applies them per test.
            var items = new LaboratoryResultTransmissionItems
            {
                Tests = rule.Tests,
                IncludePendingResults = rule.IsIncludePending,
                IncludeStandardTests = rule.IncludeStandardTests,
                IncludeMicrobiologyTests =
                    rule.IncludeMicrobiologyTests,
                IncludeToxicologyTests = rule.IncludeToxicologyTests,
                IncludePathologyTests = rule.IncludePathologyTests,
                Attention = rule.Attention,
                AttentionComment = rule.AttentionComment,
                Orders =
                    _context.GetRepository<Order>().GetById(ordersIds, chunkSize: 1000).ToList(),
                UseTestsSelectedJustForFilteringOrders = rule.UseTestsSelectedJustForFilteringOrders

            };

            // At least one selected test must be of a type other than REPORT or STUDY; for
            // example, an order whose only remaining test is a STUDY yields no transmission.
            if (!GetOrderTests(items).Any(x => x.Test.Type != TestType.REPORT && x.Test.Type != TestType.STUDY))
            {
                yield break;
            }

            var destinations = rule.Destinations.Where(m => m.Active);
            var dateTime = _context.GetUTCServerTime();

            // Builds one transmission per active destination, all sharing the same items and
            // creation time.
            foreach (var transmission in from destination in destinations
                                         let transmission =
                                             new ReportTransmission(rule.ReportType, new TransmissionTarget(destination), items)
                                             {
                                                 CustomReportId =
                                                     rule.CustomReportId,
                                                 CreationDate = dateTime,
                                                 FileMetadata =
                                                     new List<TransmissionFileMetadata>(),
                                                 Scope = TransmissionScope.Observation,
                                                 Clients = new List<Client>
                                                 {
                                                     rule.Client
                                                 }
                                             }
                                         select transmission)
            {
                yield return transmission;
            }
        }

        /// <summary>
        /// Cases are tested in order and the first matching type wins; items of any other type, or
        /// null, give an empty sequence.
        /// </summary>
        public IEnumerable<M2MOrderTest> GetOrderTests(TransmissionItems items)
        {
            var tests = Enumerable.Empty<M2MOrderTest>();
            switch (items)
            {
                case LaboratoryOrderTransmissionItems laboratoryItems:
                    tests = GetTestsFromTransmissionItems(laboratoryItems);
                    break;
                case LaboratoryResultTransmissionItems laboratoryResultItems:
                    tests = GetTestsFromTransmissionItems(laboratoryResultItems);
                    break;
                case OrderTestTransmissionItems orderTestItems:
                    tests = GetTestsFromTransmissionItems(orderTestItems);
                    break;
                case OrderWithResultTransmissionItems orderWithResultItems:
                    tests = GetTestsFromTransmissionItems(orderWithResultItems);
                    break;
                case OrderTransmissionItems orderItems:
                    tests = GetTestsFromTransmissionItems(orderItems);
                    break;
                case AdditionalCopyTransmissionItems additionalCopyItems:
                    tests = GetTestsFromTransmissionItems(additionalCopyItems);
                    break;

            }

            return tests;
        }

        /// <summary>
        /// When UseTestsSelectedJustForFilteringOrders is true, the rule's tests only select the
        /// orders and every test of those orders is kept.
        /// </summary>
        private static IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(OrderTransmissionItems items)
        {
            var tests = items.Orders.SelectMany(x => x.Tests);
            if (items.Tests != null && items.Tests.Count > 0 && !items.UseTestsSelectedJustForFilteringOrders)
            {
                // Together the two filters keep an order test only if its own TestId is in the
                // list and its test tree ids include a listed id; with list {7}, a test with
                // TestId 7 passes only if 7 is also among its tree ids.
                tests = tests.Where(t => items.Tests.Any(m => M2MOrderTestHelper.GetTestTreeIds(t).Any(i => m.Id == i)));
                tests = tests.Where(t => items.Tests.Any(m => m.Id == t.TestId));
            }

            // With no orders the result is an empty list rather than the lazy query.
            if (items.Orders == null || items.Orders.Count == 0)
            {
                return new List<M2MOrderTest>();
            }

            return tests;
        }

        private static IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(OrderWithResultTransmissionItems items)
        {
            var tests = items.Orders.SelectMany(x => x.Tests);
            // Enumerates the orders' tests once so that an empty set returns early before any
            // filtering.
            if (!tests.Any())
            {
                return Enumerable.Empty<M2MOrderTest>();
            }
            if (items.Tests != null && items.Tests.Count > 0 && !items.UseTestsSelectedJustForFilteringOrders)
            {
                tests = tests.Where(t => items.Tests.Any(m => M2MOrderTestHelper.GetTestTreeIds(t).Any(i => m.Id == i)));
                tests = tests.Where(t => items.Tests.Any(m => m.Id == t.TestId));
            }

            // Unless pending results are explicitly included, a test must belong to a canceled
            // order or be released or preliminarily released; toxicology and toxicology
            // confirmation tests are dropped in every case.
            tests = tests.Where(t => ((items.IsIncludePendingResults.HasValue && items.IsIncludePendingResults.Value) || (t.Order.Status == OrderStatus.CANCELED ||
                                            t.Released || t.PreliminaryReleased)) &&
                                      t.Test.Type != TestType.TOXICOLOGY &&
                                      t.Test.Type != TestType.TOXICOLOGY_CONFIRMATION);

            return tests;
        }

        private static IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(AdditionalCopyTransmissionItems additionalCopyTransmissionItems)
        {
            // A null items object or a copy that is not an OrderAdditionalCopy leaves copy null,
            // and each return below then yields null, which the public callers turn into an empty
            // sequence.
            var copy = additionalCopyTransmissionItems?.Copy as OrderAdditionalCopy;

            IEnumerable<int> selectedTestIds = copy?.Tests.Where(t => t.IsSelected).Select(t => t.TestId);

            // When automatic selection is false, only order tests whose TestId is among the copy's
            // selected tests are returned.
            if (copy?.SelectAutomaticallyAllTests != true)
            {
                return copy?.Order.Tests.Where(x => selectedTestIds.Contains(x.TestId)).ToList();
            }

            return copy?.Order.Tests.ToList();

        }

        private IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(LaboratoryOrderTransmissionItems items)
        {
            var tests = items.Orders.SelectMany(x => x.Tests);

            // A null IncludePendingResults keeps every test, just as true does.
            if (items.IncludePendingResults.HasValue)
            {
                if (!items.IncludePendingResults.Value)
                {
                    tests = tests.Where(t => t.Order.Status == OrderStatus.CANCELED || t.Released || t.PreliminaryReleased);
                }
            }


            // The category filter runs only when at least one flag is explicitly false, and a test
            // then passes only if its type's flag is explicitly true or it is a STUDY or REPORT;
            // with standard true, microbiology false and the rest null, ARITHMETIC, DERIVED, STUDY
            // and REPORT tests stay while microbiology, toxicology, pathology and other types go.
            if ((items.IncludeStandardTests.HasValue && !items.IncludeStandardTests.Value) ||
                   (items.IncludeMicrobiologyTests.HasValue && !items.IncludeMicrobiologyTests.Value) ||
                    (items.IncludeToxicologyTests.HasValue && !items.IncludeToxicologyTests.Value) ||
                     (items.IncludePathologyTests.HasValue && !items.IncludePathologyTests.Value))
            {
                tests = tests.Where(t => ((t.Test.Type == TestType.ARITHMETIC || t.Test.Type == TestType.DERIVED) && items.IncludeStandardTests.HasValue && items.IncludeStandardTests.Value) ||
                             (t.Test.Type == TestType.MICROBIOLOGY && items.IncludeMicrobiologyTests.HasValue && items.IncludeMicrobiologyTests.Value) ||
                             (t.Test.Type == TestType.TOXICOLOGY && items.IncludeToxicologyTests.HasValue && items.IncludeToxicologyTests.Value) ||
                             (t.Test.Type == TestType.TOXICOLOGY_CONFIRMATION && items.IncludeToxicologyTests.HasValue && items.IncludeToxicologyTests.Value) ||
                             (t.Test.Type == TestType.PATHOLOGY && items.IncludePathologyTests.HasValue && items.IncludePathologyTests.Value) ||
                             (t.Test.Type == TestType.STUDY || t.Test.Type == TestType.REPORT));
            }
            return tests;
        }
        private IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(LaboratoryResultTransmissionItems items)
        {
            var tests = items.Orders.SelectMany(x => x.Tests);

            if (items.IncludePendingResults.HasValue)
            {
                if (!items.IncludePendingResults.Value)
                {
                    // Unlike the laboratory-order overload, individually cancelled tests are kept
                    // here even when pending results are excluded.
                    tests = tests.Where(t => t.Order.Status == OrderStatus.CANCELED || t.Released || t.PreliminaryReleased || t.Cancelled);
                }
            }

            // The rule's test list narrows the tests by exact TestId only when it is used for more
            // than selecting orders.
            if (items.Tests != null && items.Tests.Any() && !items.UseTestsSelectedJustForFilteringOrders)
            {
                tests = tests.Where(x => items.Tests.Select(t => t.Id).Contains(x.TestId));
            }

            // Same category rule as in the laboratory-order overload: it applies only when some
            // flag is explicitly false and keeps types whose flag is explicitly true, plus STUDY
            // and REPORT.
            if ((items.IncludeStandardTests.HasValue && !items.IncludeStandardTests.Value) ||
                    (items.IncludeMicrobiologyTests.HasValue && !items.IncludeMicrobiologyTests.Value) ||
                     (items.IncludeToxicologyTests.HasValue && !items.IncludeToxicologyTests.Value) ||
                      (items.IncludePathologyTests.HasValue && !items.IncludePathologyTests.Value))
            {
                tests = tests.Where(t => ((t.Test.Type == TestType.ARITHMETIC || t.Test.Type == TestType.DERIVED) && items.IncludeStandardTests.HasValue && items.IncludeStandardTests.Value) ||
                             (t.Test.Type == TestType.MICROBIOLOGY && items.IncludeMicrobiologyTests.HasValue && items.IncludeMicrobiologyTests.Value) ||
                             (t.Test.Type == TestType.TOXICOLOGY && items.IncludeToxicologyTests.HasValue && items.IncludeToxicologyTests.Value) ||
                             (t.Test.Type == TestType.TOXICOLOGY_CONFIRMATION && items.IncludeToxicologyTests.HasValue && items.IncludeToxicologyTests.Value) ||
                             (t.Test.Type == TestType.PATHOLOGY && items.IncludePathologyTests.HasValue && items.IncludePathologyTests.Value) ||
                             (t.Test.Type == TestType.STUDY || t.Test.Type == TestType.REPORT));
            }

            return tests;
        }

        private IEnumerable<M2MOrderTest> GetTestsFromTransmissionItems(OrderTestTransmissionItems items)
        {
            // Here the items hold order tests directly, so no orders are expanded; only the
            // pending-result filter applies.
            var tests = items.Tests.AsQueryable();
            if (items.IncludePendingResults.HasValue)
            {
                if (!items.IncludePendingResults.Value)
                {
                    tests = tests.Where(t => t.Order.Status == OrderStatus.CANCELED || t.Released || t.PreliminaryReleased);
                }
            }

            return tests;
        }

        /// <summary>
        /// Releases the unit of work opened in the constructor; the null-conditional call makes a
        /// repeat or early call harmless.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
