/*
 * Toolbar handlers and helpers for an invoice form's invoice and charge grids: commenting on
 * invoice rows, adjusting or editing one charge, joining canceled-test order numbers, showing a
 * completion message, filtering invoice rows by id and re-running the grids' selection handlers.
 * Dialog-opening handlers show a locked splash screen first, and some reload data after the dialog
 * work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.ViewModels.InternalComments;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        private void OnAddCommentClicked(object sender, ItemClickEventArgs e)
        {
            IEnumerable<int> encounters = invoiceGrid.GetRowIds();
            // A null or empty id sequence ends the handler before any splash appears.
            if (!(encounters?.Any() ?? false)) return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);
            using var frmComment = new CommentDialog();
            frmComment.SetCommentType(TypeComment.TabComment);
            frmComment.LoadForLocation<OrderInternalCommentDTO, OrderInternalCommentGridDTO>(LocationType.Order, ResourceStrings.GetString2(310034));
            frmComment.SetSelectedIds(encounters);
            // The splash is closed before the modal comment dialog is shown, so it is gone while
            // the dialog blocks.
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(frmComment, this);
        }

        private void OnAdjustChargeClicked(object sender, ItemClickEventArgs e)
        {
            // Single throws unless GetRows yields exactly one charge row.
            var chargeClientPatientDTO = chargeGrid.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339035), false, true, ParentFormState.Locked);
            OrderSelectionHelper.EditBillingCharge(this, chargeClientPatientDTO.ChargeType, chargeClientPatientDTO.ChargeId, BillingType.Charges);
            RefreshInvoices();
        }

        private void OnEditChargeClicked(object sender, ItemClickEventArgs e)
        {
            var chargeClientPatientDTO = chargeGrid.GetRows().Single();
            // A ChargeId of 0 leaves the handler before any splash or dialog.
            if (chargeClientPatientDTO.ChargeId == 0) return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339080), false, true, ParentFormState.Locked);
            using var frmComment = new BillingRuleEditForm(chargeClientPatientDTO.ChargeId);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(frmComment, ParentForm);
            // Clients are reloaded only when the rule editor reports a change.
            if(frmComment.Updated) LoadClients(true, true);
        }

        private string BuildCanceledTestsText(List<InvoiceClientPatientDTO> invoices)
        {
            // Aggregate has no seed, so it throws when there are no canceled tests; order numbers
            // 12 and 15 give "12, 15".
            var orderString = invoices.SelectMany(e => e.CanceledTests).Select(e => e.OrderNumber.ToString()).Aggregate((a, b) => a + ", " + b);

            return orderString;
        }

        private void ShowInfoAndClose()
        {
            MessageDialogs.ShowMessage(ResourceStrings.GetString2(340334), ReviewStage.Draft, MessageBoxButtons.OK, "", this);

            // The form closes with OK only when CloseWhenDone is set; otherwise it stays open
            // after the message.
            if (CloseWhenDone) DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void RemoveInvoicesByIds(IEnumerable<int> invoiceIds)
        {
            // The predicate matches rows whose InvoiceId is in invoiceIds, which is searched again
            // for each row tested.
            invoiceGrid.FilterRows((predicate) => invoiceIds.Contains(predicate.InvoiceId));
        }

        private void RefreshGrids()
        {
            int selectedInvoices = invoiceGrid.GetSelectedCount();
            IEnumerable<InvoiceClientPatientDTO> invoices = invoiceGrid.GetRows();
            // Both selection handlers are called with a null first argument and the current counts
            // and rows, as if the user had just selected them.
            OnInvoiceRowsSelected(invoiceGrid.GetGridView(), new RowselectedEventArgs(null, selectedInvoices, invoices));

            int selectedCharges = chargeGrid.GetSelectedCount();
            IEnumerable<ChargeClientPatientDTO> charges = chargeGrid.GetRows();
            OnRowSelected(chargeGrid.GetGridView(), new RowselectedEventArgs(null, selectedCharges, charges));
        }
    }
}
