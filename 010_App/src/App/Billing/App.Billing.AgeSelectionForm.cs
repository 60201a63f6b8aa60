using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes;

namespace App.Billing {
    internal partial class AgeSelectionForm : EntityEditForm {

        /// <summary>
        /// Two resource messages are raised as rule messages, keyed on whether exactly one row is
        /// selected; zero rows and multi-row selections both count as not one.
        /// </summary>
        private void OnSelectedRowsChanged(object sender, SelectedRowsEventArgs e) {
            int count = grid.SelectedRowCount;
            ContentPanel2.Messages.AddRuleMessages(count == 1, 
                    ResourceStrings.GetString2(162518), ResourceStrings.GetString2(351675));
        }

        /// <summary>
        /// Async void because it is an event handler, so exceptions thrown after the await are not
        /// returned to any caller.
        /// </summary>
        private async void OnSaveClick(object sender, EventArgs e) {
            List<IPageTitleLengthValidator> validators = new List<IPageTitleLengthValidator>();
            CollectValidators<IPageTitleLengthValidator>(validators);
            // With no validators registered, the save goes straight through without a prompt.
            if (validators.Any()) {
                if(await ConfirmValidatorsAsync(validators, PageTitleLengthMessages.Prompt)) {
                    ApplyValidationResults();
                }
                else {
                    // A declined confirmation ends the save here, so neither the validation
                    // results nor the changes are applied.
                    return;
                }
            }
            ProceedWithChanges();
        }

        /// <summary>
        /// Follows the same confirm-then-proceed sequence as save, but collects cancel validators
        /// and shows the cancel prompt.
        /// </summary>
        private async void OnCancelClick(object sender, EventArgs e) {
            List<ICancelEvaluationValidator> validators = new List<ICancelEvaluationValidator>();
            CollectValidators<ICancelEvaluationValidator>(validators);
            if (validators.Any()) {
                if(await ConfirmValidatorsAsync(validators, CancelEvaluationMessages.Prompt)) {
                    ApplyValidationResults();
                }
                else {
                    return;
                }
            }
            ProceedWithChanges();
        }

        private void OnClearClick(object sender, EventArgs e) {
            gridDataSource.ClearText();
            commentButtons.ClearComments();
            cptCodeLookup.CancelEditing();
            genderComboBox.SelectedItem = ResourceStrings.GetString2(145833);
            billTypeFilter.ReloadSelection();
            payerFilter.ReloadSelection();
            clientFilter.CommitSelection();

            // In Delete mode the select-all checks are set to indeterminate, so grayed states must
            // be allowed first or that state could not be shown.
            if (toolbar.CurrentMode == CommentPermissions.Delete) {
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
            // Runs after the filters are reset so the payer list is rebuilt from the cleared
            // selections.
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
            // Grayed states are allowed before the parent check states are synced, so a partial
            // selection can show as indeterminate.
            SyncParentCheckStates();
        }

        private void OnGrayedModeLeave(object sender, EventArgs e) {
            // Check states are normalized while grayed is still allowed, so no indeterminate state
            // remains once it is switched off.
            NormalizeCheckStates();
            SetAllowGrayed(false);
        }

        private void OnFilterChanged(object sender, EventArgs e) {
            RefreshPayers();
        }

        private void OnModeChanged(object sender, ModeHolder e) {
            if (e.Mode != CommentPermissions.Delete && 
                e.Mode != CommentPermissions.Write) {
                genderComboBox.SelectedItem = ResourceStrings.GetString2(145833);
            }
        }

        private void OnGenderComboBoxLeave(object sender, EventArgs e) {
            // In Delete mode, leaving the combo box with nothing selected puts back the default
            // resource entry.
            if (toolbar.CurrentMode == CommentPermissions.Delete &&
                genderComboBox.SelectedIndex == -1) {
                genderComboBox.SelectedItem = ResourceStrings.GetString2(145833);
            }
        }

        private void OnSaveDiagnosisClick(object sender, EventArgs e) {
            // First() throws when no diagnosis row is selected.
            BillingPermittedDiagnosisGridDTO row = GetSelectedDiagnosisRows().First();
            // The ids are copied before the edit ends, so the save uses the selection as it was at
            // the click.
            var ids = diagnosisIds.ToList();
            toolbar.EndEdit();
            // Not awaited, so this handler returns before the save finishes.
            SaveDiagnosisAsync(row, ids);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                components?.Dispose();
                cptCodeService?.Dispose();
            }

            base.Dispose(disposing);
        }

    }
}
