/*
 * Event handlers for a billing editor form that link grid selection, toolbar buttons, filter
 * checkboxes and edit and grayed modes to the class's helper methods. The toolbar state decides
 * how clearing resets the filters: in Delete state the select-all boxes become tri-state and
 * indeterminate, and otherwise they become two-state and unchecked. Beginning or ending an edit
 * enables or disables the detail controls. Saving diagnoses applies the first selected grid row
 * together with a copy of the collected diagnosis ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;

namespace App.Billing {
    internal partial class AgeSelectionForm : EntityEditForm {

        private void OnSelectedRowsChanged(object sender, SelectedRowsEventArgs e) {
            int count = grid.SelectedRowCount;
            // The flag is true only when exactly one row is selected, so a selection of zero or
            // several rows passes false.
            grid.ApplyColumnFilter(count == 1, 
                    new[] { ResourceStrings.GetString2(162518), ResourceStrings.GetString2(351675) });
        }

        /// <summary>
        /// Saves through the toolbar's save button, which runs the editor's validation and save.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e) {
            toolbar.ClickSave();
        }

        /// <summary>
        /// Cancels through the toolbar's cancel button.
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e) {
            toolbar.ClickCancel();
        }

        private void OnClearClick(object sender, EventArgs e) {
            gridDataSource.ClearText();
            commentButtons.ClearComments();
            cptCodeLookup.CancelEditing();
            genderComboBox.SelectedItem = ResourceStrings.GetString2(145833);
            billTypeFilter.ReloadSelection();
            payerFilter.ReloadSelection();
            clientFilter.CommitSelection();

            // The grayed state has to be allowed before the select-all boxes can be set to
            // Indeterminate, and it is switched off before the plain false values are assigned.
            if (toolbar.State == CommentPermissions.Delete) {
                SetAllowGrayed(true);
                clientFilter.selectAllCheck.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                billTypeFilter.selectAllCheck.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                payerFilter.selectAllCheck.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            } else {
                SetAllowGrayed(false);
                clientFilter.IsChecked = false;
                billTypeFilter.SelectAll = false;
                payerFilter.SelectAll = false;
            }
            // Runs after every filter has been reset, so the payer list reflects the cleared
            // filters.
            RefreshPayers();
            diagnosisIds.Clear();
            quantityButton.SelectedAmount = 0;
        }

        private void OnEditBegin(object sender, EventArgs e) {
            SetDetailsEnabled(true);
        }

        private void OnEditEnd(object sender, EventArgs e) {
            SetDetailsEnabled(false);
        }

        private void OnGrayedModeEnter(object sender, EventArgs e)
        {
            SetAllowGrayed(true);
            // Grayed is allowed first so the parent sync can set the third state, and leaving
            // grayed mode reverses this order.
            SyncParentCheckStates();
        }

        private void OnGrayedModeLeave(object sender, EventArgs e) {
            NormalizeCheckStates();
            SetAllowGrayed(false);
        }

        private void OnFilterChanged(object sender, EventArgs e) {
            RefreshPayers();
        }

        private void OnModeChanged(object sender, ModeHolder e) {
            // Gender is reset to its default in every mode except Delete and Write.
            if (e.Mode != CommentPermissions.Delete && 
                e.Mode != CommentPermissions.Write) {
                genderComboBox.SelectedItem = ResourceStrings.GetString2(145833);
            }
        }

        private void OnGenderComboBoxLeave(object sender, EventArgs e) {
            // In Delete state, leaving the box with nothing selected (index -1) puts the default
            // back.
            if (toolbar.State == CommentPermissions.Delete &&
                genderComboBox.SelectedIndex == -1) {
                genderComboBox.SelectedItem = ResourceStrings.GetString2(145833);
            }
        }

        private void OnSaveDiagnosisClick(object sender, EventArgs e) {
            // At least one selected entity is required, because First throws
            // InvalidOperationException on an empty sequence.
            BillingPermittedDiagnosisGridDTO row = GetSelectedEntities().First();
            // ToList takes a separate list, so a later Clear of diagnosisIds does not change the
            // ids passed in.
            var ids = diagnosisIds.ToList();
            toolbar.IsEditing = false;
            ApplyGridRowAsync(row, ids);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                components?.Dispose();
                // The CPT code service is disposed along with the designer components.
                cptCodeService?.Dispose();
            }

            base.Dispose(disposing);
        }

    }
}
