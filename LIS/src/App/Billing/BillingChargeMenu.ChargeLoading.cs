/*
 * Loads client charges for the invoice grid's case ids on a background task and attaches them to
 * the selected invoice rows. A load starts from the refresh handler or the reload-all method,
 * which both go through LoadChargesInBatches: it sizes the progress display, runs a
 * BatchLoadClosure pipeline on the thread pool and schedules a continuation on the UI
 * synchronization context. Loaded charges collect in the shared pendingCharges bag. When loading
 * finishes, that bag is distributed to matching rows and swapped for an empty one, and the load
 * task is kept in loadTask for IsLoading.
 */
using Castle.Core.Internal;
using DevExpress.XtraBars;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class BillingChargeMenu : ScannerForm
    {
        /// <summary>
        /// The service is created and disposed inside the pooled task, so it exists only for this
        /// one fetch.
        /// </summary>
        private Task<IList<ChargeClientPatientDTO>> GetChargesAsync(IEnumerable<int> casesId, bool onlyCharges = false)
        {
            return Task.Run(() =>
            {
                using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientServices>())
                {
                    var data = invoiceService.GetClientCharges(casesId, onlyCharges);
                    return data;
                }
            });
        }

        /// <summary>
        /// Same pattern as the charge fetch, returning the case orders for the given ids.
        /// </summary>
        private Task<IList<CaseOrderDTO>> GetCaseOrdersAsync(IEnumerable<int> casesId)
        {
            var task = Task.Run(() =>
            {
                using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientServices>())
                {
                    var data = invoiceService.GetCasesByOrderId(casesId);
                    return data;
                }
            });

            return task;
        }

        /// <summary>
        /// Must run on a thread with a synchronization context, because
        /// FromCurrentSynchronizationContext captures it so the continuation can touch controls.
        /// </summary>
        private void LoadChargesInBatches(ICollection<int> casesId)
        {
            var itemsCount = casesId.Count;
            SetProgressMaximum(itemsCount);
            
            // The stored task is the continuation, so IsLoading stays true until the completion
            // handler has also run.
            loadTask = RunChargeLoadAsync(casesId, true).ContinueWith(OnLoadCompleted, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// The label always appears, but the bar appears only at 100 ids or more: 40 ids shows just
        /// the label, 250 shows a bar with maximum 250 and step 100. Edit mode on chargeSource is
        /// turned on only in the bar case.
        /// </summary>
        private void SetProgressMaximum(int itemsCount)
        {
            messageLabel.Visible = true;
            if (itemsCount < 100) return;
            progressBar.SuspendLayout();
            progressBar.Visible = true;
            progressBar.Position = 0;
            progressBar.Properties.Step = 100;
            progressBar.Properties.PercentView = true;
            progressBar.Properties.Maximum = itemsCount;
            progressBar.Properties.Minimum = 0;
            progressBar.ResumeLayout();
            chargeSource.IsEditing = true;
        }

        private Task RunChargeLoadAsync(IEnumerable<int> casesId, bool onlyCharges = false)
        {
            var pipeline = new BatchLoadClosure { Owner = this, OrderIds = casesId, IsCompleted = onlyCharges };
            return Task.Run(pipeline.RunBatchPipeline);
        }

        /// <summary>
        /// CompleteAdding is called once every partition is queued, so a consumer that drains the
        /// collection ends instead of blocking for more items.
        /// </summary>
        private BlockingCollection<IEnumerable<int>> SplitIntoBatches(IEnumerable<int> casesId)
        {
            var chargesPartitions = casesId.Split(100)
                                     .Select(DelegateCache.Instance.PassThroughIds);
            var charges = new BlockingCollection<IEnumerable<int>>();
            foreach (var chargesPartition in chargesPartitions)
            {
                charges.Add(chargesPartition);
            }
            charges.CompleteAdding();
            return charges;
        }

        /// <summary>
        /// Synchronous counterpart of GetChargesAsync that blocks the calling thread until the
        /// service returns.
        /// </summary>
        private IList<ChargeClientPatientDTO> FetchClientCharges(IEnumerable<int> casesId, bool onlyCharges = false)
        {
            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientServices>())
            {
                var data = invoiceService.GetClientCharges(casesId, onlyCharges);
                return data;
            }
        }

        /// <summary>
        /// Each charge passes through accumulator.AddCharge before a single progress report is
        /// handed to InvokeOnUiThread3.
        /// </summary>
        private void ApplyCharges(IList<ChargeClientPatientDTO> loadedCharges)
        {
            var accumulator = new ChargeAccumulator { Billing = this, Invoices = loadedCharges };
            accumulator.Invoices.ToList().ForEach(accumulator.AddCharge);
            InvokeOnUiThread3(accumulator.ReportProgress);
        }

        /// <summary>
        /// Distributes the collected charges: selected rows whose id appears among the distinct
        /// charge order numbers get their matching charges, are flagged as loaded and Completed,
        /// and each charge is linked to its parent row.
        /// </summary>
        private void OnChargesLoaded(Task completedTask)
        {
            var loadClosure = new ChargeLoadClosure
            {
                Ids = pendingCharges.Select(DelegateCache.Instance.ChargeOrderNumber).Distinct()
            };
            // ToArray fixes the matching rows before they are modified in the loop.
            foreach (var item in invoiceSource.GetSelectedRows3().Where(loadClosure.MatchesId).ToArray())
            {
                var linker = new ChargeParentLinker { Invoice = item };
                var charges = pendingCharges.Where(linker.MatchesOrderId).ToList();
                item.Charges = charges;
                item.LoadCharges = true;
                item.OrderJobStatus = OrderRequisitionStatus.Completed;
                charges.ForEach(linker.LinkParent);
            }

            var newCharges = new ConcurrentBag<ChargeClientPatientDTO>();
            // Atomically puts an empty bag in place so the next load starts with no leftover
            // charges.
            var localAsync = Interlocked.Exchange(ref pendingCharges, newCharges);
            if (chargeSource.IsEditing)
            {
                chargeSource.IsEditing = false;
            }
            messageLabel.Visible = false;
            progressBar.Visible = false;
            invoiceSource.SaveLayout();

            UpdateChargeChecksums(null);
            UpdateInvoiceChecksums(null);
            invoiceGrid.EnableSelectAll(true);
            ScheduleRefresh();
        }

        /// <summary>
        /// Puts pending rows back into a load request, empties pendingCharges and shows the task's
        /// error through the UI helper.
        /// </summary>
        private void OnLoadCompleted2(Task task)
        {
            var reporter = new ErrorReporter { FailedTask = task, Owner = this };
            SelectPendingInvoices();
            var charges = new ConcurrentBag<ChargeClientPatientDTO>();
            var localAsync = Interlocked.Exchange(ref pendingCharges, charges);
            InvokeOnUiThread3(reporter.ShowError);
            if (chargeSource.IsEditing)
            {
                chargeSource.IsEditing = false;
            }
        }

        private void SelectPendingInvoices()
        {
            var invoices = invoiceSource.GetSelectedRows3();
            invoices.Where(DelegateCache.Instance.IsChargeLoadPending)
                .ToList().ForEach(DelegateCache.Instance.RequestChargeLoad);
        }

        public bool Updated
        {
            get
            {
                return isLoaded;
            }

            private set
            {
                this.isLoaded = value;
            }
        }

        /// <summary>
        /// Marks the selected rows that appear in the grid's id list as pending again, clears the
        /// charge grid, then reloads that same id list.
        /// </summary>
        private void OnRefreshClicked(object sender, ItemClickEventArgs e)
        {
            var filter = new InvoiceIdListFilter { IdList = invoiceSource.GetRowIds().ToList() };
            invoiceSource.GetSelectedRows3().Where(filter.ContainsId)
                .ToList().ForEach(DelegateCache.Instance.MarkOrderJobPendingAgain);
            invoiceSource.SaveLayout();
            ScheduleRefresh();
            chargeGrid.Clear();
            LoadChargesInBatches(filter.IdList);
        }

        /// <summary>
        /// Reads loadTask, which is assigned when a load is started.
        /// </summary>
        private bool IsLoading
        {
            get
            {
                return !loadTask.IsCompleted;
            }
        }

        /// <summary>
        /// Reloads every row id without resetting row status, unlike the refresh handler.
        /// </summary>
        private void ReloadAllInvoices()
        {
            var casesId = invoiceSource.GetRowIds().ToList();
            LoadChargesInBatches(casesId);
        }
    }
}
