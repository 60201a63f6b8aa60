/*
 * Handles the invoice form's charge and invoice grids. Editing a single selected charge opens a
 * modal dialog behind a locked splash screen, and the charges are refreshed only when that dialog
 * reports a change. Charge status and bulk billing updates run as thread-pool tasks, each getting
 * its inputs from a small state object. Loaded charges and conflict alerts go back to the UI
 * thread through InvokeOnUiThread3. SaveAllChanges marks the selected invoices pending, saves the
 * grid layout, re-runs both selection handlers, clears pending charge edits and reloads the
 * selected invoice ids.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        #region Charges

        private void ShowSelectedCharge(object sender, ItemClickEventArgs e)
        {
            // Single throws unless GetRows yields exactly one charge, so this handler works only
            // with a one-row charge set.
            ChargeClientPatientDTO charge = charges.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339035), false, true, ParentFormState.Locked);
            OrderSelectionHelper.EditBillingCharge(this, charge.ChargeType, charge.ChargeId, BillingType.Result);
            invoices.GetVisibleRows().Select(DelegateCache.Instance.GetInvoiceRecordId2).ToList();
            // The reload after the edit shows any changes the edit made to the invoices.
            SaveAllChanges();
        }

        private Task SetChargeStatusAsync(IEnumerable<int> chargeIds, BillingChargeStatus status)
        {
            // The ids and status ride in a state object whose method runs on the thread pool, and
            // the task is returned so the caller decides whether to await it.
            Task task = Task.Run(new Action(new ChargeStatusState { ChargeIds = chargeIds, Status = status }.UpdateChargeStatus));
            return task;
        }

        private Task QueueChargesAsync(IEnumerable<int> chargeIds)
        {
            Task task = Task.Run(new Action(new BulkBillingStatusState { ChargeIds = chargeIds }.RunBulkBillingUpdate));
            return task;
        }

        private void OnEditChargeClick(object sender, ItemClickEventArgs e)
        {
            ChargeClientPatientDTO charge = charges.GetRows().Single();
            // A charge id of 0 leaves the handler before any splash or dialog appears.
            if (charge.ChargeId == 0)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339080), false, true, ParentFormState.Locked);
            using (BillingRuleEditForm editForm = new BillingRuleEditForm(charge.ChargeId))
            {
                // The splash closes once the form is built and before the modal dialog opens, so
                // it is not left over the dialog.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(editForm, ParentForm);
                if (editForm.Updated)
                {
                    RefreshCharges(true, true);
                }
            }
        }

        private void ApplyChargeGroups(Dictionary<int, List<ChargeClientPatientDTO>> chargesByInvoice)
        {
            ChargeLoadState state = new ChargeLoadState();
            state.Form = this;
            state.ChargesByInvoice = chargesByInvoice;
            // The state object carries this form and the grouped charges into LoadCharges, which
            // InvokeOnUiThread3 runs on the UI thread.
            InvokeOnUiThread3(new Action(state.LoadCharges));
        }

        #endregion Charges

        #region Cancel
        private void ShowCompletionMessage()
        {
            DialogResult dialogResult = MessageDialogs.ShowMessage(ResourceStrings.GetString2(340334), ReviewStage.Draft, MessageBoxButtons.OK, "", this);
            // With autoRefresh set, assigning DialogResult closes the form when it was shown as a
            // dialog.
            if (autoRefresh)
            {
                DialogResult = DialogResult.OK;
            }
        }
        #endregion Cancel

        #region Invoices

        private void RefreshGrids()
        {
            int invoiceCount = invoices.GetSelectedCount();
            IEnumerable<InvoiceClientPatientDTO> invoiceRows = invoices.GetRows();
            // Re-raising the selection handlers with the current counts and rows rebuilds the
            // state that depends on the selection, as if the user had selected again, invoices
            // first and then charges.
            OnInvoiceSelectionChanged(invoices.GetGridView(), new RowselectedEventArgs(null, invoiceCount, invoiceRows));
            int chargeCount = charges.GetSelectedCount();
            IEnumerable<ChargeClientPatientDTO> chargeRows = charges.GetRows();
            OnChargeRowSelected(charges.GetGridView(), new RowselectedEventArgs(null, chargeCount, chargeRows));
        }

        private void SaveAllChanges()
        {
            SelectedInvoiceFilter selectedFilter = new SelectedInvoiceFilter();
            // ToList fixes the id list now, so the pending filter and BeginLoading use the same
            // ids.
            selectedFilter.SelectedIds = invoices.GetRowIds().ToList();
            IEnumerable<InvoiceClientPatientDTO> selectedRows = invoices.GetSelectedRows3().Where(selectedFilter.IsSelected);
            selectedRows.ToList().ForEach( DelegateCache.Instance.SetOrderJobPending);
            invoices.SaveLayout();
            RefreshGrids();
            // Pending charge edits are dropped before the reload, so stale edits are not applied
            // to the fresh rows.
            chargeEditEntity.Clear();
            BeginLoading(selectedFilter.SelectedIds, true);
        }

        private void ShowConcurrenceAlert(Dictionary<int, string> ordersInConflict)
        {
            ErrorDialogState state = new ErrorDialogState();
            state.Form = this;
            IEnumerable<int> orderIds = ordersInConflict.Keys.Distinct();
            List<string> messages = ordersInConflict.Select(DelegateCache.Instance.GetKeyValueText).Distinct().ToList();
            string details = string.Join(Environment.NewLine, messages);
            // For three conflicting orders the count 3 goes into the resource text, followed by
            // one line for each distinct key-value text.
            state.Message = string.Format(LIS.Properties.Resources.OrderConcurrenceAlert, orderIds.Count()) + Environment.NewLine + details;
            InvokeOnUiThread3(new Action(state.ShowMessage));
        }

        #endregion Invoices
    }
}
