/*
 * Builds an autovalidation rule from the editor's controls and sends it to the rule service, and
 * handles the editor's input checks, reset and control events. ValidateInputs records each failure
 * on a shared ValidationState and marks the failing control. SaveRule casts the result-type
 * selection without a check, so it depends on the result-type test in ValidateInputs having
 * passed. The result-type combo also drives the test filter, and one check box can force the
 * acknowledge action on.
 */
#region using directives

using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Shared.Enums;

#endregion

namespace App.Billing
{
    internal partial class AutovalidationRuleEditor : GridForm
    {
        protected virtual void SaveRule<TRule>(TRule rule) where TRule : AutovalidationRule
        {
            // The DTO keeps the rule's Id, so the service call updates that rule. Code and Name
            // are trimmed before saving.
            AutovalidationRuleDTO autovalidationRuleDTO = new AutovalidationRuleDTO()
            {
                Id = rule.Id,
                Code = codeEdit.Text.Trim(),
                Name = nameEdit.Text.Trim(),
                ResultType = (resultTypeCombo.SelectedItem as ResultTypeWrapper2)!.Value,
            };

            // Each checked box ORs in its action and an unchecked box adds None. For example, with
            // boxes 8 and 4 checked the rule gets ValidateOnSave and
            // ValidateIfResultPreviousStatusIsValidated, but not AcknowledgeOnSave.
            autovalidationRuleDTO.AutovalidationAction |= this.actionFlag8Check.Checked ? AutovalidationAction.ValidateOnSave : AutovalidationAction.None;
            autovalidationRuleDTO.AutovalidationAction |= this.actionFlag2Check.Checked ? AutovalidationAction.AcknowledgeOnSave : AutovalidationAction.None;
            autovalidationRuleDTO.AutovalidationAction |= this.actionFlag4Check.Checked ? AutovalidationAction.ValidateIfResultPreviousStatusIsValidated : AutovalidationAction.None;

            // ToList copies each picker's current ids into the DTO. Tests come from the selected
            // view, while clients, patients and physicians come from checked ids.
            autovalidationRuleDTO.Tests = testsPicker.SelectedIdsView.ToList();
            autovalidationRuleDTO.Clients = clientsPicker.CheckedIds.ToList();
            autovalidationRuleDTO.Patients = patientsPicker.CheckedIds.ToList();
            autovalidationRuleDTO.Physicians = physiciansPicker.CheckedIds.ToList();
            autovalidationRuleDTO.Comments = commentsCollector.GetSelectionKey();

            // The using block disposes the service after Update, even if Update throws.
            using (AutovalidationRuleService service = this.ProviderService.Create<AutovalidationRuleService>())
            {
                service.Update(autovalidationRuleDTO);
            }
        }

        /// <summary>
        /// There is no early return, so every failing field gets its own error mark. HasErrors is
        /// only ever set to true here, never cleared.
        /// </summary>
        protected virtual void ValidateInputs(ValidationState state)
        {
            if (string.IsNullOrEmpty(this.codeEdit.Text))
            {
                SetFieldError(this.codeEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            if (string.IsNullOrEmpty(this.nameEdit.Text))
            {
                SetFieldError(this.nameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            if (!(this.resultTypeCombo.SelectedItem is ResultTypeWrapper2))
            {
                SetFieldError(this.resultTypeCombo, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.TopRight);
                state.HasErrors = true;
            }

            // At least one of the three actions must be chosen. The error is shown on the group,
            // not on a single box.
            if (!this.actionFlag8Check.Checked &&
                !this.actionFlag4Check.Checked &&
                !this.actionFlag2Check.Checked)
            {
                SetFieldError(this.actionsGroup, ReviewStage.Submitted, Resources.RequiredAnySelectionAutovalidationAction, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }

        protected virtual void ResetForm(object sender, EventArgs e)
        {
            this.codeEdit.ResetText();
            this.nameEdit.ResetText();
            // An index of -1 clears the selection, which ValidateInputs then reports as missing.
            this.resultTypeCombo.SelectedIndex = -1;
            this.actionFlag2Check.Checked = false;
            this.actionFlag4Check.Checked = false;
            this.actionFlag8Check.Checked = false;
            this.commentsCollector.ClearComments();
            this.testsPicker.ReloadSelection();
            this.clientsPicker.CommitSelection();
            this.patientsPicker.CommitSelection();
            this.physiciansPicker.CommitSelection();
        }

        protected virtual void OnRuleSaved(object sender, CollectionChangedEventArgs e)
        {
        }

        private void OnDataError(object sender, SelectedRowsEventArgs e)
        {
        }

        protected virtual void OnResultTypeChanged(object sender, EventArgs e)
        {
            _ = (sender as ComboBoxEdit)?.SelectedItem as ResultTypeWrapper2;
        }

        #region Events
        protected virtual void FilterTestsByResultType(object sender, EventArgs e)
        {
            // If nothing or a non-wrapper item is selected, as after a reset, the test list is
            // refreshed without the result-type filter.
            if (!(sender is ComboBoxEdit { SelectedItem: ResultTypeWrapper2 selectedItem }))
            {
                testsPicker.RefreshRecords();
                return;
            }

            var resultTypeSelected = selectedItem.Value;

            // Only tests whose ResultType equals the chosen value remain listed.
            testsPicker.FilterItems<TestItem, TestDetailsForm>(x => x.ResultType == resultTypeSelected);
        }

        private void OnNotifyCheckChanged(object sender, EventArgs e)
        {
            if (!(sender is CheckEdit checkEditValidate))
            {
                return;
            }
            // When the sending box is checked, acknowledge is forced on and locked. Unchecking it
            // re-enables acknowledge but leaves it checked.
            if (checkEditValidate.Checked)
            {
                this.actionFlag2Check.Checked = true;
            }
            this.actionFlag2Check.Enabled = !checkEditValidate.Checked;
        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
