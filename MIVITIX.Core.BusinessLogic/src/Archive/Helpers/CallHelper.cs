/*
 * Turns client call rules into open Call records and offers queries over pending calls. For each
 * active client with rules, it loads released orders that are not yet stamped for the current
 * release. It filters them per active rule by patients or units, priority, test kind, physicians,
 * listed tests and CallRuleHelper.Check. It then inserts or extends one open call per order and
 * contact, committing once per client. Fetched order ids are gathered in one list across all
 * clients and stamped with CallRuleDate at the end, except orders that still have a locked open
 * call.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using MIVITIX.Core.Domain.Data;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class CallHelper
    {
        /// <summary>
        /// Runs in two steps: collect client ids, then generate calls for them.
        /// </summary>
        public static void GeneratePendingCalls(IUnitOfWork context)
        {
            GenerateCallsForClients(GetClientsWithCallRules(context), context);
        }

        /// <summary>
        /// Keeps clients that have at least one rule, active or not; inactive rules are dropped
        /// later, per client.
        /// </summary>
        private static int[] GetClientsWithCallRules(IUnitOfWork context)
        {
            return context.GetRepository<Client>()
                .GetAll()
                .Where(t => t.Active && t.CallRules.Any())
                .Select(t => t.Id)
                .ToArray();
        }

        private static void GenerateCallsForClients(IReadOnlyCollection<int> clientIds, IUnitOfWork context)
        {
            // With no clients, nothing is committed and no order is stamped.
            if (clientIds.Count == 0)
            {
                return;
            }

            // Ids gathered across every client and stamped in a single update after the loop.
            var orderIds = new List<int>();
            foreach (var id in clientIds)
            {
                var repoCalls = context.GetRepository<Call>();
                var repoCallRules = context.GetRepository<CallRule>();
                // The client is reloaded with its rules included; it can be null if it disappeared
                // after the id query.
                var client = context.GetRepository<Client>()
                    .GetAll()
                    .Include(t => t.CallRules)
                    .FirstOrDefault(t => t.Id == id);

                if (client == null)
                {
                    continue;
                }

                var clientRules = client
                    .CallRules
                    .Where(t => t.Active)
                    .ToArray();

                if (clientRules.Length == 0)
                {
                    continue;
                }

                var clientId = client.Id;
                // An order qualifies when released and either never stamped or stamped no later
                // than its release date. For example, stamped on the 3rd and released on the 5th,
                // it is read again. Cancelled tests are left out of the projection.
                var orderTestsPerOrder = context.GetRepository<Order>()
                    .GetActives()
                    .Where(t => t.PatientClientId == clientId && t.ReleasedDate != null && (t.CallRuleDate == null || t.CallRuleDate <= t.ReleasedDate))
                    .Select(t => new
                    {
                        t.Id,
                        Tests = t.Tests.Where(m => !m.Cancelled).ToList(),
                        t.OrderDate,
                        t.PatientId,
                        t.PatientRoomId,
                        t.PatientRoom,
                        t.Priority
                    })
                    .ToArray();

                if (orderTestsPerOrder.Length == 0)
                {
                    continue;
                }

                // Every fetched order is queued for stamping, even one that no rule matches, so it
                // is not read again until a newer release.
                orderIds.AddRange(orderTestsPerOrder.Select(t => t.Id).ToArray());

                foreach (var callRule in clientRules)
                {
                    var ruleId = callRule.Id;
                    var ruleDate = callRule.CreationDate;
                    var rulePriority = callRule.Priority.ValueToString();
                    // Only orders placed on or after the rule's creation date count; the query
                    // stays lazy so the filters below stack.
                    var matchingTestsPerOrder = orderTestsPerOrder.Where(t => t.OrderDate >= ruleDate);

                    // Patients
                    if (callRule.Patients != null && callRule.Patients.Any())
                    {
                        // A patient list takes precedence; units are ignored whenever the rule
                        // names patients.
                        matchingTestsPerOrder = matchingTestsPerOrder.Where(t => callRule.Patients.Select(x => x.Id).Contains(t.PatientId));
                    }
                    else if (callRule.Units != null && callRule.Units.Any())
                    {
                        var ruleUnitIds = callRule.Units.Select(t => t.Id).ToArray();
                        // Under a unit filter, orders without a room, or whose room has no unit,
                        // never match.
                        matchingTestsPerOrder = matchingTestsPerOrder.Where(t => t.PatientRoomId != null && t.PatientRoom.UnitId != null && ruleUnitIds.Contains(t.PatientRoom.UnitId.Value));
                    }

                    // Priority
                    if (!string.IsNullOrEmpty(rulePriority))
                    {
                        // An empty priority string means the rule matches any priority.
                        matchingTestsPerOrder = matchingTestsPerOrder.Where(t => t.Priority == rulePriority);
                    }

                    var matchingTestPerOrder = matchingTestsPerOrder.ToArray();
                    if (matchingTestPerOrder.Length == 0)
                    {
                        continue;
                    }

                    // Antibiogram rules look only at text-result tests. Other rules exclude
                    // culture, PCR and text results. Both branches require a released, active test
                    // with no call already linked for this rule, so a result is not called twice
                    // for the same rule.
                    var tests = callRule.TestType.HasFlag(TestType.Antibiogram)
                        ? matchingTestPerOrder
                            .SelectMany(t => t.Tests)
                            .Where(t => t.Test.ResultType == ResultType.RegularString && t.Released && t.Calls.All(c => c.CallRuleId != ruleId) && t.Active)
                        : matchingTestPerOrder
                            .SelectMany(t => t.Tests)
                            .Where(t => t.Released && t.Calls.All(c => c.CallRuleId != ruleId) && t.Active // Is Active
                                                   && t.Test.Type != TestType.Culture && t.Test.Type != TestType.PCR // No Culture nor PCR
                                                   && t.Test.ResultType != ResultType.RegularString); // No Comments

                    if (callRule.RulePhysicians != null && callRule.RulePhysicians.Any())
                    {
                        // Tests without a physician drop out when the rule names physicians.
                        tests = tests.Where(t => t.PhysicianId.HasValue && callRule.RulePhysicians.Select(x => x.Id).Contains(t.PhysicianId.Value));
                    }

                    var callRuleTestIds = new HashSet<int>(callRule.Tests.Select(t => t.Id));
                    // An empty test list on the rule means any test qualifies.
                    if (callRuleTestIds.Count > 0)
                    {
                        tests = tests.Where(t => callRuleTestIds.Contains(t.TestId));
                    }

                    // The last check runs in memory on each test; the array is reused for the lock
                    // check and for call generation.
                    var arg = tests.AsEnumerable().Where(m => CallRuleHelper.Check(callRule, m)).ToArray();

                    // Contacts that receive calls for this rule.
                    var allPeople = ContactInfoHelper.FilterByCallRuleId(repoCallRules, ruleId, context).ToArray();
                    // Orders with a locked open call for this rule are not stamped, so their skipped
                    // results are fetched again on a later run.
                    var lockedOrderIds = arg.Select(t => t.OrderId).Distinct().Where(o => HasLockedOpenCall(repoCalls, ruleId, o, context)).ToArray();
                    orderIds.RemoveAll(o => lockedOrderIds.Contains(o));
                    GenerateCall(arg, allPeople, context, repoCalls, ruleId);
                }

                // Commit per client, so the calls of earlier clients are saved even if a later
                // client throws; in that case the stamp step never runs.
                context.Commit();
            }

            UpdateCallRuleDateInOrders(orderIds, context);
        }

        private static bool HasLockedOpenCall(IRepository<Call> repoCalls, int ruleId, int orderId, IUnitOfWork context)
        {
            // Open means CallTime is null; candidates are loaded first and IsLocked is evaluated
            // in memory.
            return repoCalls.GetActives()
                .Where(t => t.CallRuleId == ruleId && t.OrderId == orderId && t.CallTime == null)
                .ToArray()
                .Any(t => t.IsLocked(context));
        }

        private static void UpdateCallRuleDateInOrders(List<int> orderIds, IUnitOfWork context)
        {
            if (orderIds.Count > 0)
            {
                // Both CallRuleDate and LastModifiedDate get the same server timestamp in one bulk
                // update.
                var dateNow = context.GetServerTime();
                context.Update<Order>(t => orderIds.Contains(t.Id), t => new Order { CallRuleDate = dateNow, LastModifiedDate = dateNow });
            }
        }

        private static void GenerateCall(IEnumerable<M2MOrderTest> matchingTests, ContactInfo[] people, IUnitOfWork context, IRepository<Call> callsRepository, int ruleId)
        {
            // Tests are grouped by order, giving one call per order for each contact.
            foreach (var matchingTestPerOrder in matchingTests.GroupBy(t => t.OrderId))
            {
                if (people.Length != 0)
                {
                    foreach (var person in people)
                    {
                        GenerateCall(callsRepository, person, matchingTestPerOrder, ruleId, context);
                    }
                }
                else
                {
                    // With no contacts on the rule, a placeholder contact is used so the order
                    // still gets a call.
                    var person = new ContactInfo { FirstName = "UNKNOWN", LastName = "UNKNOWN", Phone = "UNKNOWN", Type = 'U', Order = 1 };
                    GenerateCall(callsRepository, person, matchingTestPerOrder, ruleId, context);
                }
            }
        }

        static void GenerateCall(
            IRepository<Call> repoCalls, ContactInfo contact,
            IGrouping<int, M2MOrderTest> matchingTestPerOrder,
            int ruleId,
            IUnitOfWork context)
        {
            var orderId = matchingTestPerOrder.Key;
            var contactHash = contact.Hash;
            // An existing call is reused only if it matches rule, order and contact hash and has
            // not been made yet.
            var callToCall = repoCalls.GetActives().FirstOrDefault(t => t.CallRuleId == ruleId && t.OrderId == orderId && t.ContactHash == contactHash && t.CallTime == null);
            if (callToCall == null)
            {
                var call = repoCalls.New();
                call.ContactName = contact.FullName;
                call.ContactPhone = contact.Phone;
                call.ContactHash = contactHash;
                call.CallRuleId = ruleId;
                call.OrderId = matchingTestPerOrder.Key;
                // A new call takes every test in the order group.
                call.ResultsToCall = matchingTestPerOrder.ToArray();
                repoCalls.Insert(call);
                return;
            }
            else
            {
                // A locked call is left untouched; its order stays unstamped, so these results are
                // fetched on a later run.
                if (callToCall.IsLocked(context))
                {
                    return;
                }

                // The lock is held while new results are merged and released below. The insert
                // path returns before reaching the release.
                callToCall.Lock(context);

                // Results already on the call are skipped by id, so repeated runs add only new
                // tests.
                var orderTestIds = new HashSet<int>(callToCall.ResultsToCall.Select(t => t.Id));
                foreach (var test in matchingTestPerOrder.Where(t => !orderTestIds.Contains(t.Id)).ToList())
                {
                    callToCall.ResultsToCall.Add(test);
                }
            }

            callToCall.ReleaseLock(context);
        }

        public static bool ExistPendingCalls(this IRepository<Call> repository)
        {
            // True when any active call has not been made yet.
            return repository.GetActives().Any(c => c.CallTime == null);
        }

        public static IEnumerable<Call> GetPendingCalls(this IRepository<Call> repository, string priority, int? clientId = null, int? unitId = null)
        {
            var calls = repository.GetActives().Where(c => c.CallTime == null);

            // With no pending calls, the empty query is returned unfiltered.
            if (calls.Any())
            {
                // Priority
                if (!string.IsNullOrEmpty(priority))
                {
                    var value = EnumHelper.StringToValue<OrderPriority>(priority);
                    // HasFlag matches rules whose priority flags include the requested one, so a
                    // rule with several flags appears under each.
                    calls = calls.Where(c => c.CallRule.Priority.HasFlag(value));
                }

                // Client
                if (clientId != null)
                {
                    // The client filter goes through the call's rule, not the order.
                    calls = calls.Where(c => c.CallRule.ClientId == clientId);
                }

                // Unit
                if (unitId != null)
                {
                    var unitIdValue = unitId.Value;
                    // A call is kept if its rule lists the requested unit.
                    calls = calls.Where(c => c.CallRule.Units.Any(t => t.Id == unitIdValue));
                }

                // Only one call per order is returned, the first in each group, which depends on
                // query order.
                return calls.GroupBy(p => p.OrderId).Select(grp => grp.FirstOrDefault());
            }

            return calls;
        }

        public static void DeleteEmptyCallsForOrders(this IUnitOfWork context, IEnumerable<int> orderIds)
        {
            // GetAll includes inactive calls, so any open call with no results for these orders is
            // deleted; the array is filled before deleting.
            foreach (var call in context.GetRepository<Call>().GetAll().Where(t => t.CallTime == null && orderIds.Contains(t.OrderId) && t.ResultsToCall.Count == 0).ToArray())
            {
                context.Delete(call);
            }

            // Deletions are committed right away, inside this helper.
            context.Commit();
        }
    }
}
