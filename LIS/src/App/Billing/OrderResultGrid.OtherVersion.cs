// Another version's members of OrderResultGrid: they use RunUpdateAsync and LoadOrderIdsAsync, which exist nowhere; nothing in the program calls them. Out of the build (README).
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class OrderResultGrid
    {
        private async Task CallNextCallOrder()
        {
            // Distinct keeps one update per call id even when several results share it.
            var nextPublicIds = callOrderResults.Select(x => x.PublicId).Distinct().ToList();

            await RunUpdateAsync(nextPublicIds);
        }

        private async void RefreshSelectedOrders()
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            var orders = mainGridLoader.GetRows().ToList();
            var callIds = GetCallOrderIdsFromOrders(orders);

            await LoadOrderIdsAsync(callIds);

            // ToList copies the matches first, because removing from callOrderResults while
            // enumerating it directly would throw.
            foreach (var result in callOrderResults.Where(x => callIds.Contains(x.PublicId)).ToList())
            {
                callOrderResults.Remove(result);
            }

            var selectedIds = mainGridLoader.GetRowIds();
            // Ids are read again after the reload, so the selection as it stands now decides which
            // entries leave selectedOrderIds.
            selectedOrderIds.RemoveWhere(id => selectedIds.Contains(id));

            RefreshGridView();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Same walk as GetCallOrderIds but over the given orders, and it yields call order result
        /// Ids rather than CallRuleId values.
        /// </summary>
        private List<int> GetCallOrderIdsFromOrders(IList<OrderDTO> orders)
        {
            var results = orders.SelectMany(t => t.Results).Where(t => t.IsReportable).ToList();
            var microResults = orders.SelectMany(t => t.MicrobiologyResults).ToList();
            var ids = results.Where(t => t.CallRules != null).SelectMany(t => t.CallRules).Select(t => t.Id).ToList();
            ids.AddRange(microResults.Where(t => t.CallRules != null).SelectMany(t => t.CallRules).Select(t => t.Id).ToList());
            return ids.Distinct().ToList();
        }
    }
}
