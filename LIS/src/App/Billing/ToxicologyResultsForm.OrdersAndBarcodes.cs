/*
 * Adapts the shared result-entry form to toxicology results. Orders are found with the caller's
 * predicate plus a status filter, then run against the order-results view. Results for the chosen
 * order ids come from the toxicology service, and they are saved again after the base form groups
 * them. Chosen orders live in the shared `orders` list, which a preference caps. Cached combo-box
 * editors in `repositoryItems` are dropped per order when test ids change. Barcode scans are
 * queued and drained by a background task after a debounce delay, with the order grid showing a
 * loading state while it runs.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using LinqKit;
using LIS.Express.Forms.Orders;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Zebra.Scanners;
using MIVITIX.LIS.Zebra.Scanners.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        protected override void UpdateActionStates(IEnumerable<EditableResult> selected)
        {
            base.UpdateActionStates(selected);
        }

        protected override IEnumerable<EditableResult> GetTestResultDtos(IEnumerable<int> filteredOrders)
        {
            using (var serviceTox = ProviderService.Create<ResultToxicologyServices>())
            {

                // Leaves out results whose type is 8 or 16 and maps the rest to
                // `ToxicologyResult2` through the AutoMapper configuration. `ProjectTo` is
                // deferred, so the `ToList` has to run inside the `using` while the service is
                // still open.
                var result = serviceTox.GetResultByOrderId(filteredOrders,
                        r => (int)r.Type != 8 && (int)r.Type != 16)
                    .Cast<ResultToxicologyDTO>()
                    .AsQueryable()
                    .ProjectTo<ToxicologyResult2>(LISMapper.Instance.ConfigurationProvider)
                    .ToList();

                result.ForEach(ApplyAdditionalInfoPolicy);
                return result;
            }
        }

        protected override void OnTestIdsChanged(IEnumerable<int> filteredOrders)
        {
            foreach (int orderId in filteredOrders)
            {
                // The key must match the one used when the editor was cached. Order 42 gives
                // "OrderId-42-RepositoryItemComboBox", and removing it makes that order's combo
                // box be built again.
                string cacheKey = $"OrderId-{orderId}-{typeof(RepositoryItemComboBox).Name}";
                repositoryItems.Remove(cacheKey);
            }
        }

        protected override void GroupOrderTests(IEnumerable<int> filteredOrders,
            bool allowAskCreateFolder = false)
        {
            // The input is read into a list once, because it is enumerated several times below. An
            // empty input skips grouping and saving.
            var orderIds = filteredOrders.ToList();
            if (!orderIds.Any()) return;

            base.GroupOrderTests(orderIds, allowAskCreateFolder);

            // After the base grouping, only the results of the given orders are saved. `Cast`
            // throws if any of them is not a `ToxicologyResult2`.
            var resultsCB = orders.SelectMany(order => order.Results).Where(r =>
                    orderIds.Contains(r.OrderId));

            SaveToxicologyResults(resultsCB.Cast<ToxicologyResult2>());
        }

        protected override void OnAfterLoad()
        {
            ToolTips.SetToolTip(commentGroup, LocalizedStrings.ResultEntryMassiveUpdateButton);
        }

        protected override ICollection<PatientOrder> FindOrders(
            Expression<Func<PatientOrder, bool>> expression)
        {
                // Adds a status-not-32 condition to the caller's predicate. The combined
                // expression is then translated onto `OrderResultDTO` so it can filter the view
                // query on the service side.
                var pred = PredicateBuilder.And(expression, x => (int)x.Status != 32);
                var projected = LISMapper.Instance.Mapper.Map<Expression<Func<PatientOrder, bool>>, Expression<Func<OrderResultDTO, bool>>>(pred);

                // The rows are projected to `EditableOrderResult` and materialized before the
                // service is disposed. `Cast<PatientOrder>` then relies on `EditableOrderResult`
                // being a `PatientOrder`.
                using (var serviceOrder = ProviderService.Create<OrderServices>())
                    return serviceOrder.GetOrderResultsFromView(projected).ProjectTo<EditableOrderResult>(LISMapper.Instance.ConfigurationProvider).ToList().Cast<PatientOrder>().ToList();
        }

        protected override bool TryProcessOrders(IEnumerable<PatientOrder> source)
        {
            try
            {
                InvokeOnUiThread3(() =>
                {
                    orders.Clear();
                });
                return true;
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex, null);
            }

            InvokeOnUiThread3(() => { orders.ResetBindings(); });
            return false;
        }

        protected override bool IsOrderSelectable(PatientOrder order)
        {
            // Refuses an order already in the list or any order once the preference cap is
            // reached. With a cap of 20, a 21st order returns false.
            if (orders.Contains(order) || orders.Count >= Preferences.ToxicologyMaxAllowedOrdersResultEntry)
                return false;

            // The index is set to the count before the add, so the first order gets 0, the second
            // 1, and so on.
            if (order is IPositioned positioned)
                positioned.Index = positioned.SourceIndex = orders.Count;

            orders.Add(order as EditableOrderResult);
            return true;
        }

        protected override bool CanEditOrder(PatientOrder order)
        {
            return orders.Remove(order as EditableOrderResult);
        }

        protected override bool CanEditResult(EditableResult results)
        {
            return filteredResults.Remove(results as ToxicologyResult2);
        }

        protected override OrderEntryForm2 CreateDefaultSearchCriteria()
        {
            // The range starts at midnight 90 days before today and ends at 23:59 today.
            var timeRange = new DateTimeArgs
            {
                OrderDateConfiguration = new LIS.Express.Controls.ExpressDate.DateRangeSelectorConfiguration
                {
                    StartDate = DateTime.Today - TimeSpan.FromDays(90),
                    EndDate = DateTime.Today + TimeSpan.FromHours(23) + TimeSpan.FromMinutes(59),
                },
            };

            // `~` on a single flag value sets every other bit. Visible therefore holds all
            // statuses except 32, and Checked all except 16.
            return new OrderEntryForm2(
                new OrderStatusArgs
                {
                    Visible = ~(OrderStatus)32,
                    Checked = ~(OrderStatus)16,
                },
                (BillingStatus)127,
                (BillingType)3,
                (TestType)512,
                (OrderSearchFilter)1,
                false,
                timeRange,
                "searchListExpandGroupRowAll",
                null,
                PermissionFlags2.ReadOnly | PermissionFlags2.WriteOnly,
                null);
        }

        protected override int GetPollIntervalMs()
        {
            return Preferences.ToxicologyMaxAllowedOrdersResultEntry;
        }

        protected override void Dispose(bool disposing)
        {
            // The `isDisposed` guard releases `components` only on the first disposing call.
            // `base.Dispose` still runs on every call.
            if (!isDisposed && disposing)
            {
                isDisposed = true;
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override IPreviewResultConfig CreatePreviewConfig(EditableResult resultChange, bool hasCheckStatusFlag = false)
        {
            // Any result that is not a toxicology result gets no preview config, and null is
            // returned.
            if (!(resultChange is ToxicologyResult2 result)) return null;

            return new ToxicologyPreviewResultConfig
            {
                ShowAllTest = false,
                Category = (MIVITIX.LIS.Reports.Express.Enums.ReportCategory)2,
                OrderId = result.OrderId,
                TestId = result.TestId,
                CutOff = result.CutOff,
                ReportAs = result.ReportAs,
                ToxicologyVerificationValue = result.RxVerification.ValueToString(true),
                SpecialResult = result.SpecialResult,
                ResultComment = result.Comments,
                ClinicalRangeComment = result.ClinicalRangeComment,
            };
        }

        protected override void OnBarcodeScanned(BarCode barcode)
        {
            base.OnBarcodeScanned(barcode);

            // Null or empty scan data is ignored after the base handler has seen it.
            if (string.IsNullOrEmpty(barcode.Data)) return;

            EnqueueBarcode(barcode.Data);
        }

        protected override void OnPnPEvent(PnPEventType pnpEvent, string deviceInfo)
        {
            base.OnPnPEvent(pnpEvent, deviceInfo);
            // Any other device event updates the order grid's scanner status on the UI thread,
            // since the form's controls are touched.
            if (pnpEvent == (PnPEventType)2) return;
            InvokeOnUiThread3(() => this.OrderData.ReportOptions = pnpEvent == PnPEventType.Attached ? SortOrder2.Ascending : SortOrder2.Descending);
        }

        public void EnqueueBarcode(string barcodeData)
        {
            // Each scan sets the flag, queues its data and starts its own delayed drain. With a
            // 300 ms debounce, scans at 0 and 100 ms start two tasks. The first wakes at 300 ms,
            // clears the flag and drains both codes, and the second wakes at 400 ms, finds the
            // flag clear and returns.
            barcodeReceived = true;
            pendingBarcodes.Enqueue(barcodeData);
            Task.Run(async () => await DrainBarcodeQueueAsync(), CancelSource.Token);
        }

        private async Task DrainBarcodeQueueAsync()
        {
            // If the token is cancelled, the delay throws `TaskCanceledException` and nothing is
            // drained.
            await Task.Delay(_debounceInMillisecond, CancelSource.Token);
            if (!barcodeReceived) return;

            barcodeReceived = false;

            // The loading state covers the whole drain of the queued barcodes.
            OrderData.SetLoading(true);
            await DrainPendingBarcodesAsync();
            OrderData.SetLoading(false);
        }
    }
}
