/*
 * Handles the permitted-diagnosis form's events: it copies a selected grid row into the editor,
 * resets filters and code lists, switches the tri-state check boxes as records open and close, and
 * keeps the diagnosis combo box on a default entry in some toolbar modes. OnApplyClick reuses
 * ResetForm, whose result depends on toolbar.State. Payers are reloaded after the bill-type
 * selection is reset or refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using LIS.Express.ViewModels.Rules;

namespace App.Billing
{
    internal partial class BillingPermittedDiagnosisForm : EntityEditForm
    {
        // Event Handlers
        private void OnApplyClick(object sender, ItemClickEventArgs e)
        {
            // First throws if no grid row is selected, so this handler assumes a selection exists.
            BillingPermittedDiagnosisGridDTO selectedRow = GetSelectedGridRows().First();

            List<int> list = codeList.CheckedIds.ToList();

            // GetRange over the full count yields a separate copy of the checked ids, taken before
            // ResetForm commits the code list selection.
            List<int> range = list.GetRange(0, list.Count);

            // The form is reset before FillDetails, so the copied row replaces any unsaved edits
            // rather than merging with them (as BillingGridFilters' copy does).
            ResetForm(sender, e);

            FillDetails(selectedRow, range);
        }

        private void ResetForm(object sender, EventArgs e)
        {
            diagnosisFilter.ClearText();
            codeLookup.ClearComments();
            cptCodeEditor.CancelEditing();
            diagnosisComboBox.SelectedItem = ResourceStrings.GetString2(145833);
            allBillTypesFilter.ReloadSelection();
            allPayersFilter.ReloadSelection();
            allClientsFilter.CommitSelection();
            codeList.CommitSelection();

            // In Delete mode the three select-all boxes show Indeterminate, which needs tri-state
            // enabled first. In other modes they are cleared.
            if (toolbar.State == CommentPermissions.Delete)
            {
                SetTriStateAllowed(true);
                allClientsFilter.selectAllCheck.CheckState = CheckState.Indeterminate;
                allBillTypesFilter.selectAllCheck.CheckState = CheckState.Indeterminate;
                allPayersFilter.selectAllCheck.CheckState = CheckState.Indeterminate;
            }
            else
            {
                SetTriStateAllowed(false);
                allClientsFilter.IsChecked = false;
                allBillTypesFilter.SelectAll = false;
                allPayersFilter.SelectAll = false;
            }

            // Runs last so payers are loaded from the bill-type selection as just reset.
            LoadPayersForBillTypes();
        }

        private void OnCodeOptionsEnabled(object sender, EventArgs e)
        {
            SetCommentsEnabled(true);
        }

        private void OnCodeOptionsDisabled(object sender, EventArgs e)
        {
            SetCommentsEnabled(false);
        }

        private void OnRecordOpened(object sender, EventArgs e)
        {
            // Tri-state must be allowed before SyncCheckStates can show mixed states.
            // OnRecordClosed turns it off only after ToggleCheckStates.
            SetTriStateAllowed(true);
            SyncCheckStates();
        }

        private void OnRecordClosed(object sender, EventArgs e)
        {
            ToggleCheckStates();
            SetTriStateAllowed(false);
        }

        private void OnSelectionRefreshed(object sender, EventArgs e)
        {
            LoadPayersForBillTypes();
        }

        private void OnModeChanged(object sender, ModeHolder e)
        {
            // In any mode except Delete and Write, the combo box returns to the default entry.
            if (e.Mode != CommentPermissions.Delete && e.Mode != CommentPermissions.Write)
            {
                diagnosisComboBox.SelectedItem = ResourceStrings.GetString2(145833);
            }
        }

        private void EnsureDefaultSelection(object sender, EventArgs e)
        {
            if (toolbar.State == CommentPermissions.Delete)
            {
                // In Delete mode, -1 (nothing chosen) is replaced by the default entry; an
                // existing choice is kept.
                if (diagnosisComboBox.SelectedIndex == -1)
                {
                    diagnosisComboBox.SelectedItem = ResourceStrings.GetString2(145833);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                (cptCodeService as IDisposable)?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
