/*
 * Extension methods on an order repository that check whether a user still has unbilled orders and
 * add reflex tests to an order. ApplyReflexiveRules by id loads the order with its tests, their
 * reflex rules and owner and parent links, then passes it to the overload that takes an Order.
 * That overload gathers matching rules from tests that are not yet the parent of any order test
 * and runs ApplyReflexiveRule for each. GetBaseReflexRule walks up the reflex chain to decide
 * whether a rule may still cascade, and HasMismatchRules uses the same eager load to find
 * reflex-added tests whose rule no longer matches.
 */
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Repository
{
    [Obsolete("This wont be used anymore.")]
    public static class OrderRepository
    {
        /// <summary>
        /// Returns false when userId is null or a debugger is attached. Otherwise it is true if any
        /// order created before endDate and not cancelled has a pending or partially billed
        /// BillingStatus or DftBillingStatus and is not currently snoozed for this user.
        /// </summary>
        public static bool ExistOrdersWithoutBill(this IRepository<Order> repo, int? userId, DateTime endDate)
        {
            var now = DateTime.Now;
            var pendingStr = BillingStatus.Pending;
            var partiallyBilledStr = BillingStatus.PartiallyBilled;
            var cancelledStr = OrderStatus.Cancelled;
            if (!userId.HasValue) return false;
            var userIdValue = userId.Value;

            return Debugger.IsAttached
                ? false
                : repo.GetAll(false)
                   .Any(t => (t.BillingStatus == pendingStr || t.BillingStatus == partiallyBilledStr || t.DftBillingStatus == pendingStr || t.DftBillingStatus == partiallyBilledStr) &&
                             t.CreationDate < endDate &&
                             t.Status != cancelledStr &&
                               (t.SnoozeEntities.All(m => !m.EmployeeId.HasValue || m.EmployeeId != userIdValue) ||
                                t.SnoozeEntities.Any(m => m.EmployeeId == userIdValue && (!m.NextDate.HasValue || m.NextDate < now)))
                   );
        }

        public static void ApplyReflexiveRules(this IRepository<Order> repository, int orderId, IUnitOfWork context)
        {

            // These includes bring in every navigation that the later steps read, such as the rule
            // collections and the ReflexOwner and ReflexParent links, together with the order.
            var order = repository.GetAll(false)
                                   .Where(o => o.Id == orderId)
                                   .Include(o => o.Tests)
                                   .Include(o => o.Tests.Select(m => m.Test))
                                   .Include(o => o.Tests.Select(m => m.Test.ReflexRules))
                                   .Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.Clients)))
                                   .Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.Tests)))
                                   .Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.AlphaMatches)))
                                   .Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.MicrobiologyMatches)))
                                   .Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.MicrobiologyAlphaMatches)))
                                   .Include(o => o.Tests.Select(m => m.ReflexOwner))
                                   .Include(o => o.Tests.Select(m => m.ReflexParent))
                                   .FirstOrDefault();
            // An unknown id does nothing.
            if (order == null) return;

            repository.ApplyReflexiveRules(order, context);
        }

        public static void ApplyReflexiveRules(this IRepository<Order> repository, Order order, IUnitOfWork context)
        {
            if (order == null) return;
            // Monitoring starts before any test is added, and the monitor goes to LogSystemChanges
            // afterwards, so the additions fall inside the monitored span.
            var monitor = new Audit.Changes.ChangesMonitor.OrderChangesMonitor(context);
            monitor.StartMonitoringObject(order);
            // ToList fixes the rule list before the loop. ApplyReflexiveRule adds to order.Tests,
            // which this query still reads, and a lazy query would see the collection change while
            // it enumerates.
            var reflexRule = order.NotCancelledTests()
                                  .Where(r => order.Tests.All(m => m.ReflexParentId != r.Id))
                                  .SelectMany(r => r.GetMatchReflexiveRules())
                                  .ToList();

            foreach (var rule in reflexRule)
            {
                ApplyReflexiveRule(order, rule);
            }

            StandingOrderHelper.LogSystemChanges<Order>(monitor, context);
        }

        public static bool HasMismatchRules(this IRepository<Order> repository, int orderId)
        {
            var order = repository.GetAll(false)
                                   .Where(o => o.Id == orderId)
                                   .Include(o => o.Tests)
                                   .Include(o => o.Tests.Select(m => m.Test))
                                   .Include(o => o.Tests.Select(m => m.Test.ReflexRules))
                                   .Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.Clients)))
                                   .Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.Tests)))
                                   .Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.AlphaMatches)))
                                   .Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.MicrobiologyMatches)))
                                   .Include(o => o.Tests.Select(m => m.Test.ReflexRules.Select(r => r.MicrobiologyAlphaMatches)))
                                   .Include(o => o.Tests.Select(m => m.ReflexOwner))
                                   .Include(o => o.Tests.Select(m => m.ReflexParent))
                                   .FirstOrDefault();
            if (order != null)
            {
                // A mismatch is a live, level-0 test added by a reflex whose owner rule no longer
                // matches its parent test, as judged by ReflexRuleHelper.Match.
                return order.Tests.Any(r => !r.Cancelled && r.ReflexParent != null && r.ReflexOwner != null && r.Level == 0 && !ReflexRuleHelper.Match(r.ReflexOwner, r.ReflexParent));
            }

            return false;
        }

        private static void ApplyReflexiveRule(this Order order, ReflexRule rule)
        {
            // rule.TestId names the triggering test. Cancelled order tests are never used as the
            // parent.
            var test = order.NotCancelledTests()
                            .FirstOrDefault(t => t.TestId == rule.TestId);
            if (test == null) return;
            var baseReflexRule = order.GetBaseReflexRule(test.Id);
            // Tests that were ordered directly have no base rule and always proceed. For a
            // reflex-added test, the rule that began its chain stops the cascade when Cascade is
            // false or when EndAfter is positive and already reached. Example: with EndAfter 2, a
            // test at depth 2 adds nothing, while one at depth 1 adds children at depth 2.
            if (
                baseReflexRule != null
                &&
                (
                    baseReflexRule.Cascade == false
                    ||
                    (baseReflexRule.EndAfter > 0
                     && test.ReflexDepth >= baseReflexRule.EndAfter
                    )
                )
               )
            {
                return;
            }

            var physician = order.Physicians.Any() ? order.Physicians.First().Id : (int?)null;
            foreach (var clientTest in rule.Tests)
            {
                // The check runs over all order tests, cancelled ones included, so a test already
                // on the order is never added twice.
                if (!order.Tests.Any(t => t.Test.Id == clientTest.Id))
                {
                    order.Tests.Add(new M2MOrderTest
                    {
                        Order = order,
                        Level = 0,
                        ReflexOwnerId = rule.Id,
                        ReflexParentId = test.Id,
                        ReflexDepth = test.ReflexDepth.HasValue ? test.ReflexDepth.Value + 1 : 1,
                        Test = clientTest,
                        PhysicianId = physician,
                    });
                }
            }
        }

        /// <summary>
        /// Follows ReflexParentId links upward and keeps the owner of the topmost reflex-added
        /// test. Example: C added by R2 from B, and B added by R1 from an ordered test A. Starting
        /// at C gives R2, then R1, then the loop stops at A and returns R1.
        /// </summary>
        private static ReflexRule GetBaseReflexRule(this Order order, int orderTestId)
        {
            var testCursor = order.NotCancelledTests()
                                  .FirstOrDefault(m => m.Id == orderTestId);

            if (testCursor == null) return null;
            ReflexRule reflexRuleCursor = null;

            while (testCursor != null && testCursor.ReflexOwnerId.HasValue && testCursor.ReflexParentId.HasValue)
            {
                reflexRuleCursor = testCursor.ReflexOwner;
                // Parents are looked up among all tests, cancelled ones included, so the chain is
                // not cut by a cancelled ancestor.
                testCursor = order.Tests.FirstOrDefault(m => m.Id == testCursor.ReflexParentId.Value);
            }

            return reflexRuleCursor;
        }
    }
}
