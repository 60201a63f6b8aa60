/*
 * Refreshes the insurance invoice grid after bulk actions on its rows. Each action handler
 * collects the row ids and runs its action: linking cases, selecting order documents or editing
 * patients. It then shows a splash while SubmitIdsAsync reloads the selected invoices, clears the
 * row selection and the charge grid, and closes the splash. RefreshAndProcessInvoicesAsync and
 * SaveSelectionAsync return at once on empty input. Otherwise they do the same reload, and the
 * first also queues a charge load and processes the matched invoices pending approval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        #region Apply Changes

        /// <summary>
        /// SubmitIdsAsync
        /// </summary>
        /// <param name="aBilling"></param>
        private async Task SubmitIdsAsync(IEnumerable<int> aBilling)
        {
            // Reloads the selected invoices (the ids callers pass are the grid selection).
            await ReloadSelectedInvoicesAsync();
        }

        /// <summary>
        /// RefreshAndProcessInvoicesAsync
        /// </summary>
        /// <param name="aBilling"></param>
        private async Task RefreshAndProcessInvoicesAsync(IEnumerable<int> aBilling)
        {
            // An empty id list skips the reload, the charge load and the processing entirely.
            if (!aBilling.Any())
                return;

            await SubmitIdsAsync(aBilling);

            // The query is deferred, so it runs at ToList below, after the reload, and matches
            // only rows still visible whose Id is in aBilling.
            var aInvoices = invoiceInsurances.GetVisibleRows().Where(x => aBilling.Contains(x.Id));

            QueueChargeLoad();

            // Only invoices that DelegateCache reports as pending approval are passed on, so the
            // list may be empty.
            ProcessSelectedInvoices(aInvoices.Where(DelegateCache.Instance.IsJobPendingApproval).ToList());
        }

        /// <summary>
        /// SaveSelectionAsync
        /// </summary>
        /// <param name="aBilling"></param>
        private async Task SaveSelectionAsync(IEnumerable<int> aBilling)
        {
            if (!aBilling.Any())
                return;

            // The edited invoices are reloaded like after the other selection actions.
            await SubmitIdsAsync(aBilling);
        }

        /// <summary>
        /// LinkCasesAndRefresh
        /// </summary>
        private async void LinkCasesAndRefresh()
        {
            var ids = invoiceInsurances.GetRowIds().ToList();

            await CaseLinkHelpers.LinkOrderCasesAsync(this, ids.ToArray());

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            await SubmitIdsAsync(ids);

            // Selection and charges are cleared after the reload, so charges from the old
            // selection are not left shown.
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// SelectOrderDocumentsAndRefresh
        /// </summary>
        private async void SelectOrderDocumentsAndRefresh()
        {
            var ids = invoiceInsurances.GetRowIds().ToList();

            ExpressDocumentHelper.SelectOrdersDocuments(ids, this, null);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            await SubmitIdsAsync(ids);

            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// EditPatientsAndRefresh
        /// </summary>
        private async void EditPatientsAndRefresh()
        {
            var ids = invoiceInsurances.GetRowIds().ToList();
            // The HashSet keeps each patient once when several invoices share a patient.
            var patientIds = new HashSet<int>(invoiceInsurances.GetRows().Select(DelegateCache.Instance.GetInvoicePatientId));

            // This splash also shows a second message while the patient editor runs, and the next
            // call shows the plain splash for the reload.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Unlocked);

            OrderSelectionHelper.EditPatientSelection(this, patientIds);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // Unlike the other handlers, this goes through SaveSelectionAsync, so an empty grid
            // skips the reload but still clears and closes the splash.
            await SaveSelectionAsync(ids);

            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        #endregion
    }
}
