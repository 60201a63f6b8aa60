/*
 * Event handlers on the insurance invoice form that act on the orders and charges listed in
 * invoiceGrid. Each handler reads ids from invoiceGrid, then runs a helper dialog or a background
 * update behind a locked splash. Five of the six handlers then await LoadInvoicesAsync with those
 * ids to refresh the form. ChangeOrdersLocation is the one handler that does not reload. The
 * handlers are async void, so the UI thread stays responsive during the awaits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        private async void ReloadOrdersDocuments(object sender, EventArgs e)
        {
            // The ids are captured before the documents step, so the reload below uses the same
            // set of orders.
            List<int> idOrders = invoiceGrid.GetRowIds().ToList();

            ExpressDocumentHelper.SelectOrdersDocuments(idOrders, this, null);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await LoadInvoicesAsync(idOrders);

            // After the reload, the charge selection and expressGrid are reset so that no stale
            // selection refers to the previous data.
            chargeGrid.UnSelectAllRow();
            expressGrid.Clear();

            SplashHelper.CloseSplash(true);
        }

        private async void ImportCsv(object sender, EventArgs e)
        {
            // These are captured before the dialog runs, so the reload covers the orders that were
            // listed when the action started.
            List<int> idOrders = invoiceGrid.GetRowIds().ToList();
            // The HashSet removes duplicate ids that come from the visible rows before they are
            // passed to the dialog.
            HashSet<int> idsInvoicesInsurance = new HashSet<int>(invoiceGrid.GetVisibleRows().Select(x => x.Id));

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Locked);

            OrderSelectionHelper.EditPatientSelection(this, idsInvoicesInsurance);

            // The splash is shown again with no second text, replacing the earlier message while
            // invoices are reloaded.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await LoadInvoicesAsync(idOrders);

            chargeGrid.UnSelectAllRow();
            expressGrid.Clear();

            SplashHelper.CloseSplash(true);
        }

        private async void ChangeOrdersLocation(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);

            CommentDialog commentDialog = new CommentDialog();
            commentDialog.SetCommentType(TypeComment.Comment);

            // The splash is closed before the modal comment dialog, so the dialog is not covered
            // while the user types.
            SplashHelper.CloseSplash(true);

            if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK)
            {
                // On cancel, the dialog's comments are cleared, and nothing is sent to the
                // updater.
                commentDialog.ClearComments();
                return;
            }

            string comment = commentDialog.GetFormattedText();
            // An empty comment ends the action silently, after the dialog has already been
            // accepted.
            if (string.IsNullOrEmpty(comment))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true, ParentFormState.Locked);

            var idOrders = invoiceGrid.GetRowIds();
            // The target location is fixed to Archive, so this handler cannot move orders anywhere
            // else.
            LocationType locationType = LocationType.Archive;

            // The updater is disposed only after the background Task.Run has finished, because the
            // await sits inside the using block.
            using (OrderBillingUpdater updater = new OrderBillingUpdater())
            {
                await Task.Run(() => updater.ProcessRequisitionsInParallel(idOrders, comment, locationType));
            }

            SplashHelper.CloseSplash(true);
        }

        private async void UnApproveDocument(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Locked);

            int[] idOrders = invoiceGrid.GetRowIds().ToArray();

            // A false result from the dialog ends the handler before any reload happens.
            if (!OrderSelectionHelper.EditAdditionalFees(this, idOrders))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await LoadInvoicesAsync(idOrders);

            SplashHelper.CloseSplash(true);
        }

        private async void UnInvoicePatient(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Locked);

            // Only the ids of AdditionalFee charges from the visible invoices are collected. For
            // example, two visible invoices holding one such fee each give two ids.
            List<int> idCharges = invoiceGrid.GetVisibleRows()
                .SelectMany(invoice => invoice.Charges)
                .Where(charge => charge.ChargeType == MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge.AdditionalFee)
                .Select(charge => charge.Id)
                .ToList();

            if (!OrderSelectionHelper.EditSensitivitySelection(this, idCharges))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The row ids are read again here, after the dialog, rather than being captured
            // beforehand.
            await LoadInvoicesAsync(invoiceGrid.GetRowIds().ToArray());

            SplashHelper.CloseSplash(true);
        }

        private async void GeneratePatientBill(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Locked);

            int[] idOrders = invoiceGrid.GetRowIds().ToArray();

            // A false result from the dialog ends the handler before any reload happens.
            if (!OrderSelectionHelper.EditOrganismSelection(this, idOrders))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await LoadInvoicesAsync(idOrders);

            SplashHelper.CloseSplash(true);
        }
    }
}
