/*
 * Orders billing rules by how specific they are, so an ascending sort puts the most specific
 * active rule first. Compare ranks each rule with GetRulePriority and compares the two floats, and
 * null rules sort before any non-null rule.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Utils.Comparer
{
    public class BillingRuleComparer : IComparer<BillingRule>
    {

        public int Compare(BillingRule x, BillingRule y)
        {
            if (x != null)
            {
                if (y != null)
                {
                    return GetRulePriority(x).CompareTo(GetRulePriority(y));
                }             
                return 1;
            }         


            if (y != null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// A lower value means a more specific rule: bill type outranks payer, and payer outranks
        /// client. For example, an active rule with only PayerId and ClientId gets 4, which sorts
        /// ahead of one with only PayerId at 5.
        /// </summary>
        public static float GetRulePriority(BillingRule rule)
        {
            if (rule.Active)
            {
                if (rule.BillTypeId.HasValue && rule.PayerId.HasValue && rule.ClientId.HasValue)
                    return 0.0000f;               
                if (rule.BillTypeId.HasValue && rule.PayerId.HasValue)
                    return 1.0000f;               
                if (rule.BillTypeId.HasValue && rule.ClientId.HasValue)
                    return 2.0000f;                
                if (rule.BillTypeId.HasValue)
                    return 3.0000f;                
                if (rule.PayerId.HasValue && rule.ClientId.HasValue)
                    return 4.0000f;             
                if (rule.PayerId.HasValue)
                    return 5.0000f;              
                if (rule.ClientId.HasValue)
                    return 6.0000f;                
            }

            // Inactive rules, and active rules with none of the three ids set, all share this
            // largest value and so sort last among non-null rules.
            return 2147483647.0000f;
        }
    }
}
