using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator
    {
        /// <summary>
        /// Opens the order in a requisition form for editing, then refreshes the order grid so the
        /// edited order shows its new state.
        /// </summary>
        private async Task ProcessOrderAsync(int orderId)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var orderForm = new OrderRequisitionForm2())
            {
                // Closed before loading so the wait screen is gone while the user edits.
                SplashHelper.CloseSplash(true);
                await orderForm.ShowOrder(this, OrderEditSource.Default, orderId, true);
            }
            RefreshGridView();
        }

        private sealed partial class BatchedOrderLoadState
        {
            /// <summary>
            /// Reads the orders of one batch of ids through the form's inquiry service.
            /// </summary>
            internal IEnumerable<OrderDTO> FilterOrdersByIds(IEnumerable<int> ids)
            {
                var batchIds = ids.ToList();
                return Form.inquiryService.GetAll().Where(order => batchIds.Contains(order.Id));
            }
        }
    }
}
