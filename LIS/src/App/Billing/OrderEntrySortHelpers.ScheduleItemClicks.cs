using System.Linq;
using DevExpress.XtraBars;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.ComplexTypes.Recurrence.Enumerators;

namespace App.Billing
{
    internal partial class OrderEntrySortHelpers
    {
        /// <summary>
        /// What ScheduleOrdersAsync applies to every standing order of the batch: the recurrence
        /// and occurrences chosen once in the editor, the two services and the action-log data.
        /// </summary>
        private sealed class BatchSelection
        {
            public RecurrenceValues Recurrence;
            public int? Occurrences;
            public StandingOrderService Service;
            public BillingStandingOrderService BillingService;
            public ActionLogMetadata ActionLog;
        }

        /// <summary>
        /// One standing order of the batch, run on a worker thread by ScheduleOrdersAsync.
        /// </summary>
        private sealed class ScheduleUpdateClosure
        {
            public BatchSelection State;
            public StandingOrderDTO StandingOrder;

            /// <summary>
            /// Writes the schedule through the order service, then brings the billing of the
            /// order's future requisitions in line through the billing service (as
            /// EditScheduleAsync does for a single order).
            /// </summary>
            internal void ApplyScheduleChange()
            {
                State.Service.UpdateSchedule(StandingOrder, State.Recurrence, State.Occurrences, State.ActionLog);
                State.BillingService.UpdateFutureRequisitionFromStandingOrders(State.BillingService.GetAll().Where(x => x.Id == StandingOrder.Id).ToList());
            }
        }

        /// <summary>
        /// "Work Orders" (edit icon): edits the recurrence of the one selected standing order.
        /// </summary>
        private async void OnEditItemClickAsync(object sender, ItemClickEventArgs e)
        {
            var standingOrders = GetSelectedOrders().ToList();
            if (standingOrders.Count != 1)
                return;

            await EditScheduleAsync(standingOrders.First());
        }

        /// <summary>
        /// "Tasks": applies one recurrence to every selected standing order.
        /// </summary>
        private async void OnLoadItemClickAsync(object sender, ItemClickEventArgs e)
        {
            var standingOrders = GetSelectedOrders().ToList();
            if (!standingOrders.Any())
                return;

            await ScheduleOrdersAsync(standingOrders);
        }

        /// <summary>
        /// Attachments menu, attachment item: the documents of the selected standing orders.
        /// </summary>
        private void OnSaveItemClickAsync(object sender, ItemClickEventArgs e)
        {
            ExportAllDocumentSchedulings();
        }

        /// <summary>
        /// Attachments menu, cases item: the cases of the selected standing orders.
        /// </summary>
        private void OnCloseItemClickAsync(object sender, ItemClickEventArgs e)
        {
            ExportAllSchedulings();
        }
    }
}
