using DevExpress.XtraSplashScreen;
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

        private async void LinkSelectedOrderCases()
        {
            var orderIds = mainGridLoader.GetRowIds().ToArray();

            // With nothing selected, no linking call is made.
            if (orderIds.Length == 0)
            {
                return;
            }

            await CaseLinkHelpers.LinkOrderCasesAsync(ParentForm, orderIds);
        }

        private async void OpenSelectedOrder()
        {
            // Single throws unless exactly one order is selected, so callers must guarantee a
            // single selection.
            var orderId = mainGridLoader.GetRowIds().Single();

            await EditOrderAsync(orderId);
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

        internal enum CallOrderMode
        {
            Inactive,
            Active
        }
    }
}
