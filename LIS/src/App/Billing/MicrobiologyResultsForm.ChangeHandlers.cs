using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    // Members of MicrobiologyResultsForm that its pieces call and no piece declared, written from their callers and
    // the state classes KeySelectorHolder / KeyEqualityFilter.
    internal partial class MicrobiologyResultsForm : ScannerForm
    {
        /// <summary>
        /// Remove button of a list: the rows selected in its grid are taken out of the list (matched by the key), and
        /// the grid is refreshed, since its auto refresh is off.
        /// </summary>
        private void ApplyColumnFilter<T>(BillingReportControl editor, IList<T> items, Func<T, object> keySelector) where T : LISDTO
        {
            var holder = new KeySelectorHolder<T> { KeySelector = keySelector };
            foreach (var selected in editor.GetRows<T>().ToList())
            {
                var filter = new KeyEqualityFilter<T> { Item = selected, SelectorHolder = holder };
                var match = items.FirstOrDefault(filter.Matches);
                if (match != null)
                {
                    items.Remove(match);
                }
            }

            editor.RefreshRows();
        }

        /// <summary>
        /// The remove button of the sources list is offered only while source rows are selected.
        /// </summary>
        private void HandleSourcesChanged()
        {
            sourceColumnFilter.SetItemVisibility(sourceColumnFilter.HasAnyRows() ? BarItemVisibility.Always : BarItemVisibility.Never, new[] { localizedText03 });
        }

        private void HandleFindingsChanged()
        {
            findingColumnFilter.SetItemVisibility(findingColumnFilter.HasAnyRows() ? BarItemVisibility.Always : BarItemVisibility.Never, new[] { findingRemoveItemName });
        }

        private void HandleOrganismsChanged()
        {
            organismColumnFilter.SetItemVisibility(organismColumnFilter.HasAnyRows() ? BarItemVisibility.Always : BarItemVisibility.Never, new[] { localizedText09 });
        }
    }
}
