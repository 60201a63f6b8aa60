/*
 * Matches billing rules to an order's single tests. The constructor takes the billing filters from
 * the order, and ApplyTestBillingRules loads rules with them before running two passes in a fixed
 * order. The specific pass picks the tests available for billing rules, empties their rule lists
 * and tries each Specific rule in comparer order. The count pass then builds its own list of tests
 * that carry no Specific rule and ranks the TestCount rules not yet attached by distance to that
 * test count. _billingRules stays null until ApplyTestBillingRules runs, so both passes depend on
 * that call.
 */
namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Archive;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Extensions;
    using MIVITIX.Core.Shared.Enums;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Obsolete("This wont be used anymore.")]
    internal class TestBillingRulesApplier
    {
        private readonly Order _order;
        /// <summary>
        /// Computed once in the constructor from the order and handed to the rule loader on each
        /// apply call.
        /// </summary>
        private readonly Domain.Data.Extensions.AuxiliarEntities.BillingFilter _billingFilters;
        /// <summary>
        /// Each SpecificTestApplier gets this constructor context, while rule loading uses the
        /// context passed to ApplyTestBillingRules.
        /// </summary>
        private readonly IUnitOfWork _orderContext;
        private List<TestBillingRule> _billingRules;
        /// <summary>
        /// Set by ApplySpecificTestRules to the tests that pass IsAvailableForBillingRule;
        /// ClearTestBillingRules works only on this set.
        /// </summary>
        private M2MOrderTest[] _availableTests;

        /// <summary>
        /// Gets or sets the type of the remaining.
        /// </summary>
        /// <value>The type of the remaining.</value>
        public RemainingType RemainingType { get; set; }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TestBillingRulesApplier"/> class.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <param name="orderContext">The order context.</param>
        public TestBillingRulesApplier(Order order, IUnitOfWork orderContext)
        {
            _billingFilters = order.GetBillingFilters();
            _orderContext = orderContext;
            _order = order;
            RemainingType = RemainingType.No;
        }

        #endregion Constructor

        /// <summary>
        /// Gets or sets the value whether all the tests were used.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [all test used]; otherwise, <c>false</c>.
        /// </value>
        public bool AllTestUsed { get; set; }

        /// <summary>
        /// Applies the test billing rules.
        /// </summary>
        public void ApplyTestBillingRules(IUnitOfWork context)
        {
            // The loader is disposed as soon as the rule list has been read.
            using (BillingRulesLoader loader = new BillingRulesLoader(context, _billingFilters))
                _billingRules = loader.GetBillingRules();
            // Specific rules run first so the count pass can see which tests already carry a
            // Specific rule and leave them out.
            ApplySpecificTestRules();
            ApplyTestCountRules();
        }

        /// <summary>
        /// Applies the test count rules.
        /// </summary>
        private void ApplyTestCountRules()
        {
            List<TestBillingRule> testRules = _billingRules.Where(t => t.RuleType == BillingRuleType.TestCount).ToList();
            
            // Ids of every rule already attached to any single test, so those rules are kept out
            // of the count ranking.
            var previousBillingRules = new HashSet<int>();
            var tests = new List<M2MOrderTest>();

            //filter tests
            foreach (var orderTest in _order.SingleM2MTests())
            {
                bool hasPreviousRuleApplied = false;

                foreach (var rule in orderTest.TestBillingRules)
                {
                    previousBillingRules.Add(rule.Id);

                    if(rule.RuleType == BillingRuleType.Specific)
                    {
                        hasPreviousRuleApplied = true;
                    }
                }
                
                // For example, of two available tests whose rules are [Specific] and none, only
                // the second is counted.
                if(!hasPreviousRuleApplied && orderTest.IsAvailableForBillingRule())
                    tests.Add(orderTest);
            }

            foreach (TestBillingRule testRule in testRules.Where(t => !previousBillingRules.Contains(t.Id)).OrderBy(t => t.GetDistance(tests.Count)))
            {
            }
        }

        /// <summary>
        /// Applies the specific test rules.
        /// </summary>
        private void ApplySpecificTestRules()
        {
            List<TestBillingRule> testRules = _billingRules.Where(
                t => t.RuleType == BillingRuleType.Specific).ToList();
            testRules.Sort(new Utils.Billing.BillingRules.
                SpecificTestBillingRuleComparer());
            // If SingleM2MTests returns null, the null-conditional keeps the result null, and a
            // null or empty set returns before any rules are cleared.
            _availableTests = _order.SingleM2MTests()?.Where(
                t => t.IsAvailableForBillingRule()).ToArray();

            if (_availableTests == null || !_availableTests.Any())
                return;

            // Wipes the earlier assignments on available tests only, so rules from an earlier run
            // do not pile up; unavailable tests keep theirs.
            ClearTestBillingRules();

            foreach (TestBillingRule rule in testRules)
            {
                Utils.Billing.BillingRules.SpecificTestApplier applier = new Utils.Billing.BillingRules.SpecificTestApplier(rule, _order, _availableTests, _orderContext);
                applier.TryApply();
            }
        }

        /// <summary>
        /// Clears the test billing rules.
        /// </summary>
        private void ClearTestBillingRules()
        {
            if (_availableTests == null)
                return;
            foreach (M2MOrderTest test in _availableTests)
            {
                // A null list is replaced by an empty one so that Clear can run and the list is
                // never null afterwards.
                if(test.TestBillingRules == null)
                    test.TestBillingRules = new List<TestBillingRule>();
                test.TestBillingRules.Clear();
            }
        }
    }
}
