/*
 * Refreshes patient data for invoices in the grid, using the selected rows or, when none are
 * selected, every visible row. LoadClients shows a splash form, awaits a sync, reapplies a filter
 * and then closes the splash. RefreshInvoices either does a full reload or starts a background
 * load without awaiting it. The sync and load methods return early unless the form is in add mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        #region charges
        private async void LoadClients(bool isFirstRun, bool forceRefresh)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Unlocked);

            var selectedInvoiceIds = this.invoiceGrid.GetRowIds().ToList();

            if (selectedInvoiceIds.Any())
            {
                await SyncPatientsAsync(selectedInvoiceIds, forceRefresh, isFirstRun);
            }
            else
            {
                var allInvoiceIds = this.invoiceGrid.GetVisibleRows().Select(invoice => invoice.InvoiceId).ToArray();
                // This fallback passes false rather than forceRefresh, so forcing applies only
                // when rows are selected.
                await SyncPatientsAsync(allInvoiceIds, false, isFirstRun);
            }

            // Runs only after the awaited sync finishes and before the splash closes.
            this.ApplyMissingTypeFilter();
            SplashHelper.CloseSplash(true);
        }

        private async void RefreshInvoices()
        {
            // In update mode with a patient chosen, a full reload replaces the per-invoice
            // refresh.
            if (this.formStatus == InvoiceFormStatus.Update && this.selectedPatientId.HasValue)
            {
                await LoadAsync();
                return;
            }

            if (this.IsLoading)
                return;

            var selectedInvoiceIds = this.invoiceGrid.GetRowIds().ToList();

            if (selectedInvoiceIds.Any() == false)
            {
                selectedInvoiceIds = this.invoiceGrid.GetVisibleRows().Select(invoice => invoice.InvoiceId).ToList();
            }

            // The discard means RefreshInvoices returns before loading ends, and exceptions from
            // this task are not observed here.
            _ = LoadPatientIdsAsync(selectedInvoiceIds);
        }
        #endregion charges

        #region patients
        private async Task SyncPatientsAsync(IEnumerable<int> patientIds, bool isForced, bool notifyUser)
        {
            if (this.formStatus != InvoiceFormStatus.Add)
                return;

            var patientIdList = patientIds.ToList();
            var invoices = await GetInvoiceClientPatientsAsync(patientIdList, isForced);
            // notifyUser carries the isFirstRun flag from LoadClients.
            ConfirmOrderChanges(patientIdList, invoices, notifyUser);
        }

        private async Task LoadPatientIdsAsync(IEnumerable<int> patientIds)
        {
            if (this.formStatus != InvoiceFormStatus.Add)
                return;

            var ids = patientIds.ToList();

            if (!ids.Any())
                return;

            this.loadedCount = 0;
            var invoices = await LoadInvoicesAsync(ids);
            // Selection runs through InvokeOnUiThread3, and progress then starts with the IDs of
            // the loaded invoices rather than the requested ids.
            InvokeOnUiThread3(() => ApplySelection(ids, invoices));

            var invoiceIds = invoices.Select(invoice => invoice.InvoiceId).ToList();
            StartReorderProgress(invoiceIds);
        }

        private async Task RefreshPatientsAsync(IEnumerable<int> patientIds)
        {
            var invoices = await LoadInvoicesAsync(patientIds.ToList());
            // Unlike the other two methods, this one has no add-mode check and never notifies the
            // user.
            ConfirmOrderChanges(patientIds, invoices, false);
        }
        #endregion patients
    }
}
