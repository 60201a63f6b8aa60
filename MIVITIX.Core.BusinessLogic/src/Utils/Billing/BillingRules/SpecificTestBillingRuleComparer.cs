/*
 * Orders test billing rules so the most specific come first; among equally specific rules, those
 * covering more tests come first.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.BusinessLogic.Utils.Billing.BillingRules
{
    public class SpecificTestBillingRuleComparer : IComparer<TestBillingRule>
    {
        public int Compare(TestBillingRule billingRule1, TestBillingRule billingRule2)
        {
            var billingRule1Priority = GetBillingRulePriority(billingRule1);
            var billingRule2Priority = GetBillingRulePriority(billingRule2);

            var priorityComparisonResult = billingRule1Priority.CompareTo(billingRule2Priority);

            if (priorityComparisonResult != 0)
            {
                return priorityComparisonResult;
            }

            // Arguments are reversed so the rule with more tests sorts first.
            return billingRule2.Tests.Count.CompareTo(billingRule1.Tests.Count);
        }

        private static int GetBillingRulePriority(TestBillingRule billingRule)
        {
            // Starts at 20 and subtracts 4, 3, 2 and 1 for bill type, payer, client and patient. A
            // rule with bill type and client scores 14 and sorts before a payer-only rule at 17.
            var priority = 20;

            if (billingRule.BillTypeId != null)
            {
                priority -= 4;
            }

            if (billingRule.PayerId != null)
            {
                priority -= 3;
            }

            if (billingRule.ClientId != null)
            {
                priority -= 2;
            }

            if (billingRule.PatientId != null)
            {
                priority -= 1;
            }

            return priority;
        }
    }
}
