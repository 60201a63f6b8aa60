using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        /// <summary>
        /// Row indicator of the order grid: orders whose background job is still pending, queued
        /// or processing get indicator image 5, as on the invoice screens; other rows keep theirs.
        /// </summary>
        private static void ApplyImageIndex(RowIndicatorCustomDrawEventArgs e, object row)
        {
            if (row is BillingOrderSearchDTO order
                && (order.OrderStatusJob == OrderRequisitionStatus.Pending || order.OrderStatusJob == OrderRequisitionStatus.Queued || order.OrderStatusJob == OrderRequisitionStatus.Processing))
            {
                e.Info.ImageIndex = 5;
            }
        }
    }
}
