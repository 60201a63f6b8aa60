/*
 * Refreshes rows of the order grid after orders change and shows the outcome of report sending.
 * RefreshOrdersAsync loads the requested ids on a pool thread through BatchedOrderQuery. It then
 * marshals UpdateGridRows onto the UI thread, which copies the fresh fields into matching
 * orderItems entries, repaints their rows and hands the ids back to orderDataManager.
 * ReloadSelectedOrderAsync opens one order in the requisition form and starts that refresh
 * afterwards. OnRowSelected waits for selected orders with no Code to load before binding results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Orders.Enums;

namespace App.Billing
{
    internal partial class ReportTransmitter : ScannerForm
    {
        private sealed partial class BatchedOrderQuery
        {
            internal void UpdateGridRows()
            {
                GridView view = Form.OrderSelection.GetGridView();

                foreach (var order in Orders)
                {
                    // Orders with no matching item are skipped; SingleOrDefault throws if two
                    // items share an Id.
                    var existing = Form.orderItems.SingleOrDefault(x => x.Id == order.Id);
                    if (existing == null)
                        continue;

                    // Fields are copied onto the existing object rather than replacing it, so the
                    // grid keeps its bound instance.
                    existing.Id = order.Id;
                    existing.Code = order.Code;
                    existing.Client = order.Client;
                    existing.Unit = order.Unit;
                    existing.LastName = order.LastName;
                    existing.FirstName = order.FirstName;
                    existing.BirthDate = order.BirthDate;
                    existing.OrderDate = order.OrderDate;
                    existing.Status = order.Status;
                    existing.CollectionDate = order.CollectionDate;
                    existing.Tests = order.Tests;

                    // The list index is used as the data source index; rows that yield an invalid
                    // handle are not repainted.
                    int index = Form.orderItems.IndexOf(existing);
                    int rowHandle = view.GetRowHandle(index);
                    if (view.IsValidRowHandle(rowHandle))
                        view.RefreshRow(rowHandle);
                }

                // Every fetched id is passed on, including those skipped above.
                Form.orderDataManager.AddToLoad(Orders.Select(x => x.Id));
            }
        }

        private sealed class EvaluationContext
        {
            public ReportTransmitter Form;
            public TransmissionFilter Row;

            internal bool Evaluate()
            {
                // Returns the result of SendReports for this row.
                return Form.SendReports(Row);
            }

            internal void ApplyEvaluation(Task<bool> task)
            {
                // Reading task.Result waits if the task is unfinished and rethrows any fault as an
                // AggregateException.
                Form.InvokeOnUiThread3(new EnabledStateContext { Form = Form, IsEnabled = task.Result }.ApplyEnabled);
            }
        }

        private sealed class EnabledStateContext
        {
            public ReportTransmitter Form;
            public bool IsEnabled;

            internal void ApplyEnabled()
            {
                Form.ShowReportSentMessage(IsEnabled);
            }
        }

        private async Task ReloadSelectedOrderAsync(int orderId)
        {
            // The splash covers construction of the requisition form and closes before the dialog
            // is awaited.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var requisitionForm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                await requisitionForm.ShowOrder(this, OrderEditSource.Default, orderId, true);

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                // This call is not awaited, so the selection clears and the splash closes once the
                // reload has started, not when it finishes.
                RefreshOrdersAsync(new[] { orderId });
                orderGrid.UnSelectAllRow();
                SplashHelper.CloseSplash(true);
            }
        }

        private async Task RefreshOrdersAsync(IList<int> ids)
        {
            var query = new BatchedOrderQuery();
            query.OrderIds = ids;
            query.Form = this;

            // Batched loading runs on a pool thread to keep the UI responsive.
            query.Orders = await Task.Run(() => query.LoadOrdersInBatches());

            // An empty result leaves the grid unchanged and queues no refresh.
            if (!query.Orders.Any())
                return;

            InvokeOnUiThread3(query.UpdateGridRows);
            QueueRefresh();
        }

        private async void OnRowSelected(object sender, RowselectedEventArgs e)
        {
            var entityCount = e.RowCount;
            var isSingleSelection = entityCount == 1;
            var hasSelection = entityCount > 0;
            var selectedItems = e.ListDto.Cast<OrderDTO>().ToList();
            // A null Code marks an order as not yet loaded; ids are sorted descending, so {3, 9,
            // 5} becomes {9, 5, 3}.
            var nonLoadedOrders = selectedItems.Where(x => x.Code == null).Select(x => x.Id).OrderByDescending(x => x).ToList();

            if (nonLoadedOrders.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394171), false, false, ParentFormState.Unlocked);

                await orderDataManager.AddToLoadWithPriority(nonLoadedOrders, cancellation.Token);

                SplashHelper.CloseSplash(true);
            }

            // With a count of 0, both flags are false; with 1, both are true; with 2 or more, only
            // hasSelection is true.
            SetColumnVisibility(hasSelection, isSingleSelection);

            if (hasSelection)
                BindResults(selectedItems);
            else
                HideEmptyPages();
        }
    }
}
