/*
 * Loads patient charges for the invoice grid's rows and attaches them to the selected rows. A load
 * collects row ids, shows progress and starts RunLoadAsync. RunLoadAsync fetches charges through
 * InvoicePatientServices on a thread-pool thread and hands them to ApplyPatientCharges on the UI
 * thread. The running task is kept in loadTask, which IsLoading reads. Continuations on the UI
 * synchronization context then clear the LoadCharges flags, reset the loading state and reload
 * data.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using DevExpress.XtraBars;
using Castle.Core.Internal;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        private void RefreshIfIdle()
        {
            // A reload is skipped while an earlier load is still running, so two loads never
            // overwrite loadTask at once.
            if (IsLoading) {
                return;
            }
            LoadInvoices(false);
        }

        private async void LoadInvoices(bool forceRefresh = false)
        {
            var invoiceClientPatientIds = invoices.GetRowIds()
                                                  .ToList();
            // pendingCount is reset before the load because ApplyPatientCharges adds to it rather
            // than assigning it.
            pendingCount = 0;

            // ProcessIdsAsync only starts the load and stores it in loadTask, so the load keeps
            // running after this await returns.
            await ProcessIdsAsync(invoiceClientPatientIds, forceRefresh);
        }

        private async Task ProcessIdsAsync(IEnumerable<int> patientIds, bool forceRefresh = false)
        {
            // Duplicate ids are removed first so the progress maximum and the fetch each count a
            // patient once.
            var invoiceClientPatientIdsEnumerable = patientIds.Distinct()
                                                              .ToList();
            ShowProgress(invoiceClientPatientIdsEnumerable.Count);
            loadTask = RunLoadAsync(invoiceClientPatientIdsEnumerable, forceRefresh)
            .ContinueWith(OnLoadCompleted2, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void MarkInvoicesStatus(IList<InvoiceClientPatientDTO> invoiceRows)
        {
            // Completed rows keep their status, and every other row becomes InProgress.
            foreach (var invoice in invoiceRows.Where(x => x.OrderJobStatus != OrderRequisitionStatus.Completed))
            {
                invoice.OrderJobStatus = OrderRequisitionStatus.InProgress;
            }
        }

        private Task<IList<ChargeClientPatientDTO>> GetChargesAsync(IEnumerable<int> invoiceClientPatientIds, bool includeCharges = false)
        {
            return Task.Run(() =>
            {
                // A new service is created for each call and disposed as soon as the charges are
                // returned.
                using (var invoiceInvoiceByIdServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>())
                {
                    return invoiceInvoiceByIdServices.GetPatientCharges(invoiceClientPatientIds, includeCharges);
                }
            });
        }

        private void BeginLoad(ICollection<int> invoiceIds)
        {
            ShowProgress(invoiceIds.Count);
            // This load always forces a refresh and finishes with OnLoadCompleted, not
            // OnLoadCompleted2. Unlike ProcessIdsAsync, it neither removes duplicate ids nor
            // checks IsLoading.
            loadTask = RunLoadAsync(invoiceIds, true)
            .ContinueWith(OnLoadCompleted, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void ShowProgress(int maximumValue)
        {
            statusLabel.Visible = true;
            // Loads of fewer than 100 ids show only the status label; the bar and charges editing
            // mode are left untouched.
            if (maximumValue < 100)
            {
                return;
            }

            progressBar.SuspendLayout();
            progressBar.Visible = true;
            progressBar.Position = 0;
            // A step of 100 against a Maximum equal to the id count means each PerformStep
            // advances the bar by one hundred ids. With 250 ids, one step moves it to 100 of 250.
            progressBar.Properties.Step = 100;
            progressBar.Properties.PercentView = true;
            progressBar.Properties.Maximum = maximumValue;
            progressBar.Properties.Minimum = 0;
            progressBar.ResumeLayout();
            charges.IsEditing = true;
        }

        private Task RunLoadAsync(IEnumerable<int> invoiceClientPatientIds, bool shouldRefresh = false)
        {
            var clientPatients =
                Task.Run(() =>
                {
                   // The fetch runs on a thread-pool thread; the row updates are sent to the UI
                   // thread.
                   InvokeOnUiThread2(ApplyPatientCharges, LoadPatientCharges(invoiceClientPatientIds, shouldRefresh));
                });

            return clientPatients;
        }

        private BlockingCollection<IEnumerable<int>> SplitIntoBatches(IEnumerable<int> invoiceClientPatientIds)
        {
            var invoiceClientPatientIdsEvaluated = new BlockingCollection<IEnumerable<int>>();

            // Each group produced by Split(100) becomes one item. CompleteAdding then lets
            // consumers reach the end instead of blocking for more batches.
            var splitClientChargesIds = invoiceClientPatientIds.Split(100)
                                                               .Select(x => x);
            foreach (var splitInvoicesId in splitClientChargesIds)
            {
                invoiceClientPatientIdsEvaluated.Add(splitInvoicesId);
            }
            invoiceClientPatientIdsEvaluated.CompleteAdding();

            return invoiceClientPatientIdsEvaluated;
        }

        private IList<ChargeClientPatientDTO> LoadPatientCharges(IEnumerable<int> invoiceClientPatientIds, bool shouldRefresh = false)
        {
            using (var invoiceInvoiceByIdServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>())
            {
                // shouldRefresh is passed through as GetPatientCharges' second argument.
                return invoiceInvoiceByIdServices.GetPatientCharges(invoiceClientPatientIds, shouldRefresh);
            }
        }

        private void ApplyPatientCharges(IList<ChargeClientPatientDTO> newInvoiceClientPatients)
        {
            // orders and patientIds are lazy queries, so orders.Count() below runs the filter
            // again against the same rows.
            var patientIds = newInvoiceClientPatients.Select(x => x.ClientPatientId)
                                                     .Distinct();
            // Only selected rows whose patient appears in the fetched charges are updated. For
            // example, charges for patients 5, 5 and 7 with rows for 5 and 9 selected give row 5
            // two charges and leave row 9 unchanged.
            var orders = invoices.GetSelectedRows3()
                                 .Where(row => patientIds.Contains(row.ClientPatientId));
            foreach (var order in orders)
            {
                var charges = newInvoiceClientPatients.Where(x => x.ClientPatientId == order.ClientPatientId)
                                                      .ToList();
                order.Charges         = charges;
                order.LoadCharges     = true;
                order.OrderJobStatus = OrderRequisitionStatus.InProgress;

                // The price as loaded is kept in originalChargePrices so that later edits to
                // Price can be compared against it.
                charges.ForEach(x => originalChargePrices[x.Id] = x.Price);
            }

            // The count is of updated rows, not of charges. In the example above, one row adds one
            // to pendingCount.
            pendingCount += orders.Count();

            InvokeOnUiThread3(() => progressBar.PerformStep());
        }

        private void OnLoadCompleted2(Task completedTask)
        {
            ClearLoadedFlags();
            InvokeOnUiThread3(ResetLoadingState);
            ReloadData();
        }

        private void ClearLoadedFlags()
        {
            // LoadCharges is cleared so that the next load treats these rows as not yet loaded.
            invoices.GetSelectedRows3()
                    .Where(x => x.LoadCharges)
                    .ToList().ForEach(x => x.LoadCharges = false);
            // This ends the editing mode that ShowProgress turns on for loads of 100 or more ids.
            if (charges.IsEditing)
            {
                charges.IsEditing = false;
            }
        }

        /// <summary>
        /// A faulted or cancelled load also counts as completed.
        /// </summary>
        private bool IsLoading => !loadTask.IsCompleted;

        private void OnRefreshClicked(object sender, ItemClickEventArgs e)
        {
            var invoiceClientPatientIds = invoices.GetRowIds()
                                                  .ToList();
            // Flags are cleared on selected rows whose Id is among the grid's row ids, before the
            // layout is saved and the data reloaded.
            invoices.GetSelectedRows3()
                    .Where(p => invoiceClientPatientIds.Contains(p.Id))
                    .ToList().ForEach(p => p.LoadCharges = false);

            invoices.SaveLayout();
            ReloadData();

            chargeGrid.Clear();
            // The charge grid is emptied first, so only the freshly fetched charges appear.
            BeginLoad(invoiceClientPatientIds);
        }


        /// <summary>
        /// This reports isInitialized, which only this class can set.
        /// </summary>
        public bool Updated
        {
            get => isInitialized;
            private set => isInitialized = value;
        }
    }
}
