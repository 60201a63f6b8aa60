/*
 * Opens an order in a requisition form that is kept for reuse, and when the form reports changes,
 * replaces the order's pending entry by reloading it at its old index.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class CallOrderPresenter
    {
        private async Task EditOrderAsync(int orderId)
        {
            SplashHelper.ShowSplashForm(
                this.context,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(398421),
                false,
                false,
                ParentFormState.Locked);
            // The form is created on the first call only and reused after that.
            if (this.resultCache == null)
            {
                this.resultCache = new OrderRequisitionForm2();
            }
            SplashHelper.CloseSplash(true);

            await this.resultCache.ShowOrder(this.context, OrderEditSource.Default, orderId, true);
            if (this.resultCache.Updated)
            {
                // Single throws if the order is missing from pendingOrders or listed twice.
                var orderResult = this.pendingOrders.Single(e => e.Id == orderId);
                var index = orderResult.Index;
                this.pendingOrders.Remove(orderResult);

                // The index saved before removal is passed on with the reload.
                await this.FindOrdersAsync(o => o.Id == orderId, index);
            }
        }
    }
}
