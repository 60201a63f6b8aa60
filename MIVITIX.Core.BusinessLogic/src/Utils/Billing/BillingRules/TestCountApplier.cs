/*
 * Applies a test billing rule based on how many order tests have one of the rule's test types.
 * When FulFillTestCount accepts that count, the rule is attached to every matching test and
 * invoice data is created for the order. The rule's RemainingType is then copied to this object's
 * property unless it is Disregard.
 */
using MIVITIX.Core.BusinessLogic.Archive;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Utils.Billing.BillingRules
{
    internal class TestCountApplier
    {
        private readonly TestBillingRule _billingRule;
        private readonly List<M2MOrderTest> _orderTests;
        private readonly IUnitOfWork _orderContext;
        private readonly Order _order;

        /// <summary>
        /// Stays at its default after a failed match or a Disregard rule; otherwise it holds the
        /// rule's setting after TryApply.
        /// </summary>
        public RemainingType RemainingType { get; set; }

        public TestCountApplier(TestBillingRule billingRule, Order order, List<M2MOrderTest> orderTests, IUnitOfWork orderContext)
        {
            _billingRule = billingRule;
            _order = order;
            _orderTests = orderTests;
            _orderContext = orderContext;
        }

        public bool TryApply()
        {
            if (!TryMatchTestsCount())
            {
                return false;
            }

            var testsBilling = new TestBillingRulesBusinessObject(_billingRule);
            testsBilling.CreateInvioceData(_order);

            ProcessRemainingTests();

            return true;
        }

        private bool TryMatchTestsCount()
        {
            var testTypes = _billingRule.GetTestTypes();
            // Every test of a matching type counts, whether or not it already carries billing
            // rules.
            var matchedTests = _orderTests.Where(t => testTypes.Contains(t.Test.Type)).ToList();
            var matchedTestsCount = matchedTests.Count;

            if (!_billingRule.FulFillTestCount(matchedTestsCount))
            {
                return false;
            }

            // Attaches the rule instance loaded through the unit of work, not the one passed in.
            var billingRule = _orderContext.GetRepository<TestBillingRule>().GetById(_billingRule.Id);

            foreach (var testxxx in matchedTests)
            {
                testxxx.TestBillingRules.Add(billingRule);
            }

            return true;
        }

        private void ProcessRemainingTests()
        {
            var remainingType = _billingRule.RemainingType;
            if (remainingType == RemainingType.Disregard)
            {
                return;
            }

            RemainingType = remainingType;
        }
    }
}
