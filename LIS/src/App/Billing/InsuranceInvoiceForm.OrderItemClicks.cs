/*
 * These handlers respond to menu item clicks on the insurance invoice form, and each one works on
 * the rows of invoiceInsurances. Sending to billing preview updates billing statuses on a worker
 * thread through an order service. It then writes the new statuses back into the grid and
 * reprocesses the invoices that are not finished. Adding a comment takes text from a dialog and
 * applies it to every row id through OrderBillingUpdater. The fee, sensitivity and organism
 * handlers open an editor through OrderSelectionHelper, and only when it returns true do they save
 * the same row ids with SaveSelectionAsync.
 */
namespace App.Billing
{
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Controls;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        private async void OnSendToBillingPreviewItemClick(object sender, EventArgs e)
        {
            // Only rows whose BillingMode, cast to int, equals 1 are sent. When there are none,
            // the handler returns before any splash is shown or any service is created.
            var invoices = invoiceInsurances.GetRows()
                .Where(invoice => (int)invoice.BillingMode == 1).ToList();
            if (!invoices.Any())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(407426), false, false, ParentFormState.Unlocked);
            invoiceGrid.EnableSelectAll(false);
            var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<OrderService>();
            try
            {
                // The update runs on a pool thread so the UI stays responsive. The service is
                // disposed in finally even if the update throws, and the code after the await
                // resumes on the UI thread's synchronization context.
                await Task.Run(() =>
                    UpdateBillingStatuses(orderService, invoices.ToList()));
            }
            finally
            {
                (orderService as IDisposable)?.Dispose();
            }
            // This call takes no ids, while the next call is limited to the ids of the invoices
            // that were sent.
            invoiceInsurances.SetFieldValue(ResourceStrings.GetString2(409533),
                BillingSystemStatus.ReadyForBillingPreview);
            invoiceInsurances.SetFieldValues(invoices.Select(invoice => invoice.Id).ToList(),
                ResourceStrings.GetString2(409556), OrderRequisitionStatus.ReadyForBillingPreview);
            // pendingIds is reset before ProcessSelectedInvoices runs, and that method receives
            // only the rows whose IsJobFinished is false.
            pendingIds = new List<int>();
            ProcessSelectedInvoices(invoiceInsurances.GetRows()
                .Where(invoice => !invoice.IsJobFinished).ToList());
            SplashHelper.CloseSplash(true);
            // The selection and the charge grid are cleared after processing, so no stale charges
            // stay on screen.
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
        }

        private async void OnAddCommentItemClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Unlocked);
            CommentDialog commentDialog = new CommentDialog();
            try
            {
                commentDialog.SetCommentType(ButtonComments.TypeComment.Comment);
                // The splash is closed before the modal dialog opens so that it does not cover the
                // dialog.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK)
                {
                    // On cancel the dialog's comments are cleared. An empty formatted comment also
                    // ends the handler, and in both cases the service is never called.
                    commentDialog.ClearComments();
                    return;
                }
                string comment = commentDialog.GetFormattedText();
                if (string.IsNullOrEmpty(comment))
                {
                    return;
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true, ParentFormState.Unlocked);
                var invoiceIds = invoiceInsurances.GetRowIds();
                // The location type is always WalkIn for this action.
                LocationType locationType = LocationType.WalkIn;
                var service = new OrderBillingUpdater();
                try
                {
                    // The comment is applied to every row id of the grid, not only to the selected
                    // rows.
                    await Task.Run(() => service.ProcessRequisitionsInParallel(invoiceIds, comment, locationType));
                }
                finally
                {
                    (service as IDisposable)?.Dispose();
                }
                SplashHelper.CloseSplash(true);
            }
            finally
            {
                // The outer finally disposes the dialog on every path, including the early
                // returns.
                commentDialog?.Dispose();
            }
        }

        private async void OnAdditionalFeesItemClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Unlocked);
            // The ids are copied with ToArray before the editor opens, and this same array is
            // saved afterwards.
            var selectedIds = invoiceInsurances.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditAdditionalFees(this, selectedIds))
            {
                return;
            }
            // The splash is shown again with no description while the save runs.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await SaveSelectionAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }

        private async void OnSensitivityItemClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Unlocked);
            var selectedIds = invoiceInsurances.GetRowIds().ToArray();
            // Charges are collected from all rows, keeping those whose ChargeType has the bit with
            // value 32 set. For example, 33 passes because 33 & 32 = 32, while 16 fails. The
            // editor receives charge ids, but the save still uses the invoice row ids.
            var chargeIds = invoiceInsurances.GetRows()
                .SelectMany(invoice => invoice.Charges)
                .Where(charge => ((int)charge.ChargeType & 32) != 0)
                .Select(charge => charge.ChargeId).ToList();
            if (!OrderSelectionHelper.EditSensitivitySelection(this, chargeIds))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await SaveSelectionAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }

        private async void OnOrganismItemClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Unlocked);
            var selectedIds = invoiceInsurances.GetRowIds().ToArray();
            // This works like the fee handler, but opens the organism editor for the same row ids.
            if (!OrderSelectionHelper.EditOrganismSelection(this, selectedIds))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await SaveSelectionAsync(selectedIds);
            SplashHelper.CloseSplash(true);
        }
    }
}
