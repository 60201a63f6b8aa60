/*
 * Loads patient charges for a set of orders in the background, shows progress while the load runs,
 * and refreshes invoice rows on the UI thread. BeginLoading prepares the label and progress bar,
 * starts RunRulesAsync on the thread pool, and schedules OnLoadTaskCompleted2 back on the caller's
 * synchronization context. Each Load…Async helper creates one business service through the global
 * provider, runs a single query on a thread-pool thread and disposes the service there.
 * SetInvoicesAndRun replaces grid rows from invoice DTOs, while CollectInvoiceIds turns invoice
 * DTOs into a new charge load.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoMapper;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;


namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        /// <summary>
        /// Besides releasing the caches, the lease and both grid sources, this detaches
        /// OnMissingTypeChanged from both edit entities so they stop calling back into the disposed
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                clientPatientCache?.Dispose();
                selectedIds?.Clear();
                cacheLease?.Dispose();
                invoiceEditEntity.ValueChanged -= OnMissingTypeChanged;
                chargeEditEntity.ValueChanged -= OnMissingTypeChanged;
                invoices?.Dispose();
                charges?.Dispose();
            }
            base.Dispose(disposing);
        }


        #region [ User Defined Methods ]

        private void SetInvoicesAndRun(IEnumerable<int> orderIds,
            IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> invoicesDto,
            bool preserveSelection = false)
        {
            // Canceled invoices get a cancelled job status only when the selection is preserved,
            // and this happens before the rows are replaced.
            if (preserveSelection)
            {
                SetOrderJobStatus(invoicesDto);
            }
            // ToList runs before the lambda is queued, so the UI-thread call gets a fixed list
            // instead of re-enumerating a possibly lazy sequence later.
            InvokeOnUiThread3(() => ReplaceInvoiceRows(invoicesDto, orderIds.ToList()));
        }

        private void CollectInvoiceIds(List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> invoicesDto)
        {
            // An empty list starts no load, and neither does a filtered result with no entries;
            // otherwise the order ids are loaded with rules applied.
            if (!invoicesDto.Any()) return;
            var orderIds = FilterActiveInvoices(invoicesDto).Select(i => i.OrderId).ToList();
            if (!orderIds.Any()) return;
            BeginLoading(orderIds, true);
        }

        private List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>
            FilterActiveInvoices(List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> invoicesDto)
        {
            // An empty input is returned as the same instance, while a non-empty input yields a
            // new list.
            if (!invoicesDto.Any()) return invoicesDto;
            Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> filter = i => true;
            return invoicesDto.Where(filter).ToList();
        }

        private void BeginLoading(ICollection<int> orderIds, bool applyRules = true)
        {
            InitializeProgress(orderIds.Count);
            // The label text depends on applyRules: with rules it reads as applying rules, without
            // them as loading charges.
            loadingLabel.Text = applyRules ? Resources.ApplyingRules : Resources.LoadingCharges;
            // FromCurrentSynchronizationContext captures the calling thread's context, so
            // BeginLoading must be called from the UI thread for the continuation to reach the
            // controls. The continuation has no options, so it runs whether the load succeeds or
            // faults.
            loadTask = RunRulesAsync(orderIds, applyRules)
                .ContinueWith(OnLoadTaskCompleted2, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void InitializeProgress(int maximum)
        {
            loadingLabel.Visible = true;
            // Below 100 orders only the label is shown, and the bar and charges.IsEditing are left
            // as they are. For 250 orders the bar gets Minimum 0, Maximum 250, Position 0 and Step
            // 100.
            if (maximum < 100) return;
            progressBar.SuspendLayout();
            progressBar.Visible = true;
            progressBar.Position = 0;
            progressBar.Properties.Step = 100;
            progressBar.Properties.PercentView = true;
            progressBar.Properties.Maximum = maximum;
            progressBar.Properties.Minimum = 0;
            progressBar.ResumeLayout();
            charges.IsEditing = true;
        }


        private void SetOrderJobStatus(IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> invoicesDto)
        {
            // The DTOs are changed in place, so the caller's list sees the new job status, and
            // entries that are not Canceled keep theirs.
            foreach (var invoiceTest in invoicesDto.Where(i => i.Status == OrderStatus.Canceled))
            {
                invoiceTest.OrderJobStatus = OrderRequisitionStatus.Cancelled;
            }
        }

        private Task<OrderRequisitionStatus> GetRequisitionStatusAsync(int orderId)
        {
            var getStatus = Task.Run(() =>
            {
                // The service is created and disposed inside the background task, so it lives only
                // for this one status query.
                using var orderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>();
                return orderService.GetOrderJobStatus(orderId);
            });
            return getStatus;
        }

        private Task<IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>>
            LoadInvoicesAsync(IEnumerable<int> orderIds)
        {
            var getInvoice = Task.Run(() =>
            {
                // This uses the same service type as LoadChargesAsync, but each call creates and
                // disposes its own instance.
                using var invoicesRuleLogic = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoicePatientServices>();
                return invoicesRuleLogic.GetPatientInvoices(orderIds);
            });
            return getInvoice;
        }

        private Task<IList<MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.OrderCanceledTestDTO>> LoadCanceledTestsAsync(IEnumerable<int> orderIds)
        {
            var getInvoice = Task.Run(() =>
            {
                using var orderServices = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderServices>();
                return orderServices.GetOrderCanceledTests(orderIds);
            });
            return getInvoice;
        }

        private Task<IList<ChargeClientPatientDTO>>
            LoadChargesAsync(IEnumerable<int> orderIds, bool applyRules = false)
        {
            var getCharges = Task.Run(() =>
            {
                using var chargesLogic = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoicePatientServices>();
                return chargesLogic.GetPatientCharges(orderIds, applyRules);
            });
            return getCharges;
        }

        private Task<IList<MIVITIX.Core.DataTransferObjects.Billing.Orders.CaseOrderDTO>>
            LoadCaseOrdersAsync(IEnumerable<int> orderIds)
        {

            var getOrders = Task.Run(() =>
            {
                using var orderLogic = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService>();
                return orderLogic.GetCasesByOrderId(orderIds);
            });
             
            return getOrders;
        }

        private Task RunRulesAsync(IEnumerable<int> orderIds, bool applyRules = false)
        {
            // Task.Run unwraps a Task-returning lambda, so this task completes when the charge
            // query finishes rather than when it starts. Its charge list is not exposed through
            // the returned plain Task.
            var calculateCharges = Task.Run(() => LoadChargesAsync(orderIds, applyRules));
            return calculateCharges;
        }

        private BlockingCollection<IEnumerable<int>> SplitIntoBatches(IEnumerable<int> orderIds)
        {
            var nextAction = new BlockingCollection<IEnumerable<int>>();


            foreach (var batch in orderIds.Split(100))
            {
                nextAction.Add(batch);
            }
            // CompleteAdding lets consumers of GetConsumingEnumerable finish once every batch is
            // taken instead of blocking for more.
            nextAction.CompleteAdding();

            return nextAction;
        }

        #endregion
    }
}
