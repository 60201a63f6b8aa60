using System.Linq;
using DevExpress.XtraBars;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        /// <summary>
        /// Cases item of the order menu (Cases icon, caption 15981): links cases to the selected
        /// orders and reloads the list afterwards.
        /// </summary>
        private async void SendOrdersAsync(object sender, ItemClickEventArgs e)
        {
            int[] orderIds = toxicologyOrders.GetItems().Select(order => order.Id).ToArray();
            if (!orderIds.Any())
            {
                return;
            }

            await CaseLinkHelpers.LinkOrderCasesAsync(this, orderIds);
            RefreshOrders();
        }
    }
}
