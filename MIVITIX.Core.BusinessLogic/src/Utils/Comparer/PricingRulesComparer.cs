/*
 * Sorts pricing rules so active, more specific rules come first; among equals, the latest
 * EffectiveDate comes first. Specificity comes from a caller-supplied list of selectors ordered
 * from most to least significant.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.BusinessLogic.Utils.Comparer
{
    public class PricingRulesComparer : IComparer<PricingRule>
    {
        private List<Func<PricingRule, int?>> _priorityList;

        public PricingRulesComparer(List<Func<PricingRule, int?>> priorityList)
        {
            _priorityList = priorityList;
        }

        public int Compare(PricingRule x, PricingRule y)
        {
            // Handle null values
            if (x == null || y == null)
            {
                // Null rules sort before any rule.
                if (x != null)
                    return 1;
                if (y != null)
                    return -1;
                else
                    return 0;
            }

            // Primary comparison based on rule priority
            int priorityComparison = GetRulePriority(x).CompareTo(GetRulePriority(y));
            if (priorityComparison != 0)
            {
                return priorityComparison;
            }

            // Secondary comparison based on EffectiveDate (latest date should come first).
            return y.EffectiveDate.CompareTo(x.EffectiveDate);
        }

        /// <summary>
        /// Each selector that yields null adds a penalty that shrinks with its position. With three
        /// selectors, nulls at positions 0 and 2 give 3 + 1 = 4. Inactive rules score
        /// Int32.MaxValue and sort after all active ones.
        /// </summary>
        public float GetRulePriority(PricingRule rule)
        {
            if (rule.Active)
            {
                int priority = 0;
                int totalLength = _priorityList.Count;

                for (int i = 0; i < totalLength; i++)
                {
                    if(_priorityList[i](rule) == null)
                    {
                        priority += totalLength - i;
                    }
                }

                return priority;
            }
            return Int32.MaxValue;
        }
    }
}
