using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingOrderExporter
    {
        // Row tests of the toolbar rules (ValidateSelectedOrders), the same order flags the other
        // billing orders screen checks for the same toolbar items.
        private static bool IsPrintable(BillingOrderSearchDTO order) => order.IsHoldResultEnabled;

        private static bool IsNotVoided(BillingOrderSearchDTO order) => !order.IsStatusComplete;

        private static bool HasNoPrintedLabel(BillingOrderSearchDTO order) => order.IsStatusBilled;

        private static bool IsBillable(BillingOrderSearchDTO order) => order.IsStatusCancel;

        /// <summary>
        /// Row indicator of the order grid: orders whose background job is still pending, queued
        /// or processing get indicator image 5, as on the invoice screens; other rows keep theirs.
        /// </summary>
        private sealed class RowIndicatorContext
        {
            public DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs indicatorArgs;

            internal void SetRowIndicatorImage(object row)
            {
                if (row is BillingOrderSearchDTO order
                    && (order.OrderStatusJob == OrderRequisitionStatus.Pending || order.OrderStatusJob == OrderRequisitionStatus.Queued || order.OrderStatusJob == OrderRequisitionStatus.Processing))
                {
                    indicatorArgs.Info.ImageIndex = 5;
                }
            }
        }

        /// <summary>
        /// Order ids whose background order jobs OnRestartJobsClick restarts off the UI thread.
        /// </summary>
        private sealed class RestartJobsClosure
        {
            public System.Collections.Generic.List<int> orderIds;

            internal void RestartJobs()
            {
                LIS.Services.Hangfires.HangfireBackgroundService.RestartOrderJobs(orderIds);
            }
        }

        /// <summary>
        /// A new active export log entry of the given type for the order.
        /// </summary>
        private static HL7ExportLogDTO CreateHl7ExportLog(BillingOrderSearchDTO order, HL7ExportType exportType)
        {
            return new HL7ExportLogDTO
            {
                Active = true,
                ExportType = exportType,
                OrderId = order.Id
            };
        }
    }
}
