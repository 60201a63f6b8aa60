/*
 * Three async void handlers on the invoice form run bulk actions on the selected grid rows, each
 * behind a splash screen that is closed as its last step. ProcessSelectedCharges cancels the
 * selected charges, removes them by their distinct order ids, then updates billing status and
 * reorders charges for invoices whose charge status is Cancelled. RunInvoiceBatch stops the
 * running background work, shows the batch dialog for the selected invoices, then restarts that
 * work with a new token. ReorderSelectedInvoices filters the invoice grid by the selected ids and
 * reorders their charges.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        /// <summary>
        /// Updates the selected charges and refreshes the invoices of their orders
        /// </summary>
        private async void ProcessSelectedCharges()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, true, ParentFormState.Unlocked);
            // Both services stay open until the block ends, so they are disposed only after every
            // awaited call inside has finished.
            using (ChargeService ChargeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (BillingOrderService BillingOrderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                // Several selected charges on one order yield a single id, e.g. charges on orders
                // 5, 5 and 7 give 5 and 7.
                IEnumerable<int> orderIds = this.chargeActions.GetRows().Select(charge => charge.OrderId).Distinct();
                var chargeIds = orderIds.ToList();
                var ChargeIds = this.chargeActions.GetRowIds().ToList();
                // The status update runs on the thread pool and is awaited before any rows are
                // removed.
                await Task.Run(() => ChargeService.UpdateStatus(ChargeIds, BillingChargeStatus.Cancelled));
                await this.RemoveChargeIdsAsync(chargeIds);
                // Invoice rows are matched by comparing ChargeStatusId with the Cancelled enum
                // value cast to int.
                var BillingOrderIds = this.invoiceActions.GetRows().Where(invoice => invoice.ChargeStatusId == (int)BillingChargeStatus.Cancelled).Select(invoice => invoice.InvoiceId).ToList();

                // With no matching invoice, the grids are not reset, but the missing-type filter
                // is still applied and the splash closed.
                if (BillingOrderIds.Any())
                {
                    await Task.Run(() => BillingOrderService.UpdateBillingStatus(BillingOrderIds));

                    await this.ReorderChargesAsync(BillingOrderIds);

                    this.invoiceActions.FilterRows(x => BillingOrderIds.Contains(x.PatientID));
                    this.invoiceGrid.UnSelectAllRow();
                    this.chargeGrid.Clear();
                    this.RefreshGrids();
                }

                this.ApplyMissingTypeFilter();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Runs the invoice batch for the selected invoices
        /// </summary>
        private async void RunInvoiceBatch()
        {
            List<InvoiceClientPatientDTO> selectedInvoices = this.invoiceActions.GetRows().ToList();

            this.cancelSource.Cancel();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (InvoiceBatchProcessor events = new InvoiceBatchProcessor(selectedInvoices))
            {
                // The splash is closed before the modal dialog opens; ShowDialogTracked returns
                // only when the dialog closes.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(events, this);
                this.cancelSource = new CancellationTokenSource();
                this.RunInBackground(this.cancelSource.Token);
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // Ids are read from the invoice rows as they stand after the batch dialog.
            await this.RemoveChargeIdsAsync(this.invoiceActions.GetRows().Select(x => x.InvoiceId).ToArray());

            await Task.Run(() => this.HandleDataChanged());
            SplashHelper.CloseSplash(true);
        }
        
        /// <summary>
        /// Removes the selected invoices from the list and reorders their charges
        /// </summary>
        private async void ReorderSelectedInvoices()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The selected ids are copied once, so the filter and the reorder both use the same
            // set.
            int[] patientIds = this.invoiceActions.GetRowIds().ToArray();
            this.invoiceActions.FilterRows(x => patientIds.Contains(x.PatientID));

            this.ApplyMissingTypeFilter();
            this.RefreshGrids();
            await this.ReorderChargesAsync(patientIds);
            SplashHelper.CloseSplash(true);
        }
    }
}
