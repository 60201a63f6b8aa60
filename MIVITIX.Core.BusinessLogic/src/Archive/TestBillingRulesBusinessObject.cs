/*
 * Applies one test billing rule to an order. It writes or refreshes the order's invoice lines from
 * the rule's CPT codes, and it tests whether a set of tests meets the rule, either by specific
 * test IDs or by counting tests of the rule's types. The rule is only read; only the Order passed
 * to CreateInvioceData is changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;

namespace MIVITIX.Core.BusinessLogic.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class TestBillingRulesBusinessObject
    {
        private readonly TestBillingRule _billingRule;

        public TestBillingRulesBusinessObject(TestBillingRule billingRule)
        {
            _billingRule = billingRule;
        }

        /// <summary>
        /// Lines are keyed by CPT code ID plus rule ID, so a repeat call updates the existing lines
        /// instead of adding duplicates, and lines belonging to other rules are left untouched.
        /// </summary>
        public void CreateInvioceData(Order order)
        {
            if (order.InvoiceDatas == null)
            {
                order.InvoiceDatas = new List<InvoiceData>();
            }

            foreach (var cptCode in _billingRule.CptCodes)
            {
                var cptInvoiceData = order.InvoiceDatas.FirstOrDefault(m =>
                    m.CptCodeId == cptCode.CptCodeId && m.TestBillingRuleId == _billingRule.Id);
                if (cptInvoiceData == null)
                {
                    cptInvoiceData = new InvoiceData
                    {
                        CptCodeId = cptCode.CptCodeId,
                        TestBillingRuleId = _billingRule.Id,
                        SinglePrice = cptCode.Price,
                        UnitCount = cptCode.UnitCount
                    };
                    // UpdatePrice runs only after SinglePrice and UnitCount are set, and RealPrice
                    // is then overwritten with the new Price.
                    cptInvoiceData.UpdatePrice();
                    cptInvoiceData.RealPrice = cptInvoiceData.Price;
                    order.InvoiceDatas.Add(cptInvoiceData);
                }
                else
                {
                    cptInvoiceData.SinglePrice = cptCode.Price;
                    cptInvoiceData.UnitCount = cptCode.UnitCount;
                    cptInvoiceData.UpdatePrice();
                    cptInvoiceData.RealPrice = cptInvoiceData.Price;
                }
            }
        }

        /// <summary>
        /// When both bounds are null they default to the rule's test count, so every rule test must
        /// appear. Example: 4 rule tests with From 2 and To null gives the range 2 to 4; {a, b, x}
        /// with a and b in the rule finds 2 and passes.
        /// </summary>
        public bool MatchSpecificTest(ICollection<int> testIds)
        {
            var fromSpecificTests = _billingRule.FromSpecificTests ?? _billingRule.Tests.Count;
            var toSpecificTests = _billingRule.ToSpecificTests ?? _billingRule.Tests.Count;
            if (testIds.Count < fromSpecificTests)
            {
                return false;
            }

            var foundTests = _billingRule.Tests.Count(t => testIds.Contains(t.Id));
            return foundTests >= fromSpecificTests && foundTests <= toSpecificTests;
        }

        public bool MatchTestsCount(IEnumerable<Test> allTests)
        {
            var testTypes = _billingRule.GetTestTypes();
            // Only the count of tests whose type is among the rule's types is passed on, and
            // FulFillTestCount decides the outcome.
            var count = allTests.Count(t => testTypes.Contains(t.Type));
            return _billingRule.FulFillTestCount(count);
        }
    }
}
