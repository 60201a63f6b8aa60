/*
 * Compares two id lists as sets for the permitted-diagnosis conflict check and returns whether
 * they match.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Utils
{
    public static class ListUtils
    {
        public static ComparisonResult CompareListItems(List<int> listA, List<int> listB)
        {
            // Counts the ids found in only one list, so order and repeats are ignored; for
            // example, {1,2} against {2,3} gives 2, which is ItemsNotMatch.
            var diffCount = listA.Except(listB).Count() + listB.Except(listA).Count();

            switch (diffCount)
            {
                case 0:
                    return ComparisonResult.ItemsMatch;

                case int i when (i > 0):
                    return ComparisonResult.ItemsNotMatch;

                default:
                    return ComparisonResult.Error;
            }
        }
    }
}
