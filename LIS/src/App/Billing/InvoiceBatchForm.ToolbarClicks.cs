/*
 * Toolbar handlers for the invoice batch form. Each one shows a splash, does its work, often
 * reloads the batch through ProcessInvoicesAsync(false, false), and then closes the splash.
 * Service calls run in Task.Run so the form stays responsive. ConfigureAwait(true) brings each
 * continuation back to the form's thread, so the grid and splash calls that follow run there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {
    internal partial class InvoiceBatchForm : ScannerForm {
        /// <summary>
        /// Works only on rows that pass IsPatientResponsibleOrNotBillingModeOne. If no row passes,
        /// nothing happens and no splash is shown.
        /// </summary>
        private async void RunOrderSetup(object sender, object e) {
            var invoices = invoiceList.GetRows().Where(IsPatientResponsibleOrNotBillingModeOne).ToList();
            if (invoices.Any()) {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(407426), false, false, ParentFormState.Unlocked);
                invoiceGrid.EnableSelectAll(false);
                // The await sits inside the using block, so the service is disposed only after the
                // background update has finished.
                using (var orderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>()) {
                    await Task.Run(() => {
                        // Select is lazy. The ids are produced on the worker thread when ToList
                        // runs in the next line.
                        var orders = invoices.Select(GetLisIdEleventh);
                        orderService.UpdateOrderJobStatus(orderIds: orders.ToList(), status: OrderRequisitionStatus.None);
                    }).ConfigureAwait(true);
                }
                // The grid is updated locally so that it matches the status written by the service
                // before ProcessInvoicesAsync runs.
                invoiceList.SetFieldValue(ResourceStrings.GetString2(409533), BillingSystemStatus.Yes);
                // The ids are built a second time because the lazy sequence above was only used
                // inside the task.
                var orderIds = invoices.Select(GetLisIdEleventh).ToList();
                invoiceList.SetFieldValues(orderIds, ResourceStrings.GetString2(409556), OrderRequisitionStatus.None);
                selectedIds = new List<int>();
                // The reload runs after the local grid edits and after the selection list is
                // reset.
                await ProcessInvoicesAsync(false, false).ConfigureAwait(true);
                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void ExportClick(object sender, object e) {
            var ids = invoiceList.GetRowIds().ToList();
            // Case linking is awaited before the splash appears.
            var linkedCases = await CaseLinkHelpers.LinkOrderCasesAsync(this, ids.ToArray()).ConfigureAwait(true);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await ProcessInvoicesAsync(false, false).ConfigureAwait(true);
            SplashHelper.CloseSplash(true);
        }

        private async void RefreshClick(object sender, object e) {
            var orderIdList = invoiceList.GetRowIds().ToList();
            // The HashSet drops repeated patients. For example, three invoices that belong to two
            // patients give two ids.
            var patientIds = new HashSet<int>(invoiceList.GetRows().Select(GetPatientId));
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Unlocked);
            var resultQuestionSave = OrderSelectionHelper.EditPatientSelection(this, patientIds);
            // Shown again after the patient edit so the splash covers the reload.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await ProcessInvoicesAsync(false, false).ConfigureAwait(true);
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void CommentClick(object sender, object e) {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Unlocked);
            var commentDialog = new CommentDialog();
            try {
                string comment;
                commentDialog.SetCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
                // The splash is closed before the modal dialog opens, so the dialog is not covered
                // by it.
                SplashHelper.CloseSplash(true);
                // Any result other than OK clears the dialog's comments and ends the handler.
                // Nothing is sent.
                if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK) {
                    commentDialog.ClearComments();
                    return;
                }
                comment = commentDialog.GetFormattedText();
                // If the formatted text is empty, the handler ends without calling the updater.
                if (string.IsNullOrEmpty(comment)) {
                    return;
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true, ParentFormState.Unlocked);
                // Every row id in the list is used, not just the selected ones, and they are
                // tagged with the Interface location type.
                var ids = invoiceList.GetRowIds(); var locationType = LocationType.Interface;
                using (var service = new OrderBillingUpdater()) {
                    // The updater stays alive until the parallel processing completes, because
                    // disposal waits for this await.
                    await Task.Run(() =>
                    {
                        service.ProcessRequisitionsInParallel(ids, comment, locationType);
                    }).ConfigureAwait(true);
                }
                SplashHelper.CloseSplash(true);
            } finally {
                if (commentDialog != null) {
                    ((IDisposable)commentDialog).Dispose();
                }
            }
        }

        private async void SendClick(object sender, object e) {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Unlocked);
            var ids = invoiceList.GetRowIds().ToArray();
            // When EditAdditionalFees returns false, the handler ends before the batch is
            // reloaded.
            if (!OrderSelectionHelper.EditAdditionalFees(this, ids)) {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await ProcessInvoicesAsync(false, false).ConfigureAwait(true);
            SplashHelper.CloseSplash(true);
        }
    }
}
