/*
 * Classifies how two integer lists relate as sets: equal, first containing second, first contained
 * in second, or neither. The list sizes decide which direction to test, and IsSubset does the
 * membership check with a hash set.
 */
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums.MasterFiles;


namespace MIVITIX.Core.BusinessLogic.Services.Billing.Utils
{
    public static class ListUtils
    {
        public static ComparisonResult CompareListItems(List<int> list1, List<int> list2)
        {
            // An empty list counts as contained in any non-empty one, two empty lists are equal,
            // and a null list throws at Count.
            if (list1.Count == 0 && list2.Count == 0)
            {
                return ComparisonResult.Equal;
            }
            if (list1.Count == 0 && list2.Count > 0)
            {
                return ComparisonResult.SmallerContainedInLarger;
            }

            if (list1.Count > 0 && list2.Count == 0)
            {
                return ComparisonResult.LargerContainsSmaller;
            }

            // Sizes include duplicates, and only the direction implied by the larger list is
            // tested: [1, 2, 3] with [3, 1] gives LargerContainsSmaller, while [3, 1] with [1, 2,
            // 3] gives SmallerContainedInLarger.
            if (list1.Count == list2.Count)
            {
                if (IsSubset(list1, list2))
                {
                    return ComparisonResult.Equal;
                }
            }

            else if (list1.Count > list2.Count)
            {
                if (IsSubset(list1, list2))
                {
                    return ComparisonResult.LargerContainsSmaller;
                }
            }

            else
            {
                if (IsSubset(list2, list1))
                {
                    return ComparisonResult.SmallerContainedInLarger;
                }
            }

            return ComparisonResult.NotComparable;
        }

        /// <summary>
        /// Builds a set from the first list, then fails on the first element of the second list
        /// that is missing from it, so the work grows linearly with both lengths.
        /// </summary>
        private static bool IsSubset(IEnumerable<int> largeList, IEnumerable<int> possibleSubset)
        {
            var hash = new HashSet<int>();

            foreach (var e in largeList)
            {
                if (!hash.Contains(e))
                {
                    hash.Add(e);
                }
            }

            foreach (var element in possibleSubset)
            {
                if (!hash.Contains(element))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
