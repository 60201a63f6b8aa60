using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class MicrobiologyResultsGrid
    {
        /// <summary>
        /// Merges the items picked in the results dialog into the same list of every selected
        /// result (OnEditResultItemClick), matching items by key: an item the result lacks is
        /// added; an item it already has is replaced by the dialog's one only when
        /// replaceExisting is set (findings and organisms carry edited values, sources do not).
        /// </summary>
        private void MergeItems<T>(Func<MicrobiologyResultModel, List<T>> listSelector, IEnumerable<T> items, Func<T, int> keySelector, bool replaceExisting)
        {
            var itemList = items.ToList();
            foreach (var result in ResultData.GetRows<MicrobiologyResultModel>())
            {
                var list = listSelector(result);
                foreach (var item in itemList)
                {
                    int index = list.FindIndex(existing => keySelector(existing) == keySelector(item));
                    if (index < 0)
                    {
                        list.Add(item);
                    }
                    else if (replaceExisting)
                    {
                        list[index] = item;
                    }
                }
            }
        }
    }
}
