/*
 * Applies a test billing rule to an order when enough of the rule's own tests appear on it. The
 * rule's tests are sorted by Id and looked up one by one through TestFinder; order tests that
 * already carry billing rules are not counted. If the count reaches the rule's lower bound and
 * never exceeds its upper bound, the rule is attached to each matched order test. TryApply then
 * creates the order's invoice data.
 */
using MIVITIX.Core.BusinessLogic.Archive;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Utils.Billing.BillingRules
{
    public class SpecificTestApplier
    {
        private List<Test> _billingRuleTests;
        private readonly M2MOrderTest[] _orderTests;
        private readonly int _startRange;
        private readonly int _endRange;

        private readonly TestBillingRule _billingRule;
        private readonly Order _order;
        private readonly TestFinder _testFinder;
        private IUnitOfWork _orderContext;

        public SpecificTestApplier(TestBillingRule billingRule, Order order, M2MOrderTest[] orderTests, IUnitOfWork orderContext)
        {
            _billingRule = billingRule;
            // With no range set, the rule must match all of its tests: three tests and both bounds
            // null give a start and end of 3.
            _startRange = _billingRule.FromSpecificTests ?? _billingRule.Tests.Count;
            _endRange = _billingRule.ToSpecificTests ?? _billingRule.Tests.Count;
            _orderTests = orderTests;
            _orderContext = orderContext;
            _order = order;
            // TestFinder binary-searches this array, so the order tests must already be sorted by
            // TestId.
            _testFinder = new TestFinder(_orderTests);
        }

        public bool TryApply()
        {
            if (!TryMatch())
            {
                return false;
            }

            var testsBilling = new TestBillingRulesBusinessObject(_billingRule);
            testsBilling.CreateInvioceData(_order);

            return true;
        }

        private bool TryMatch()
        {
            // Rejects early when the order has fewer tests than the minimum.
            if (_orderTests.Length < _startRange)
            {
                return false;
            }

            _billingRuleTests = _billingRule.Tests.ToList();
            // Ascending Id order lets TestFinder's search start move only forward.
            _billingRuleTests.Sort(new TestComparer());

            var matched = TryMatchSpecificTest();    

            return matched;
        }

        private bool TryMatchSpecificTest()
        {
            var orderTests = new List<M2MOrderTest>(_billingRuleTests.Count);

            int count = 0;

            for (int i = 0; i < _billingRuleTests.Count; i++)
            {
                Test test = _billingRuleTests[i];

                var orderTest = _testFinder.GetTest(test);

                if (orderTest != null && !orderTest.HasBillingRules())
                {
                    orderTests.Add(orderTest);
                    count++;

                    if (count > _endRange)
                    {
                        return false;
                    }
                }

                // Stops once the remaining rule tests cannot reach the minimum. With a start of 3
                // and no match on the first of three tests, 3 - 0 > 2, so the match fails.
                if ((_startRange - count) > (_billingRuleTests.Count - i - 1))
                {
                    return false;
                }
            }

            // Attaches the rule instance loaded through the unit of work, not the one passed in.
            var billingRule = _orderContext.GetRepository<TestBillingRule>().GetById(_billingRule.Id);
            
            foreach (var orTest in orderTests)
            {
                orTest.TestBillingRules.Add(billingRule);
            }
            
            return true;
        }
    }

    internal class TestComparer : IComparer<Test>
    {
        public int Compare(Test x, Test y)
        {
            return x.Id.CompareTo(y.Id);
        }
    }
}
