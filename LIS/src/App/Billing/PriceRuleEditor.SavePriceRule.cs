/*
 * Checks, clears and saves a price rule edited on this form, together with the CPT-code rows
 * linked to it. ValidateForm marks every missing input through SetFieldError and raises HasErrors
 * on the caller's ValidationState, and ResetForm returns the same inputs to their empty state.
 * OnInserting and OnUpdating build a PriceRuleDTO from the entity, fill its id lists from the
 * selectors and set Cancel on the event args when CanSavePriceRule refuses. SaveAndInsert and
 * SaveAndUpdate store the rule through PriceRuleService first, then insert or update the CPT-code
 * rows selected in billingSummary for that rule.
 */
namespace App.Billing
{
    #region Using Directives

    using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;

    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    #endregion

    internal partial class PriceRuleEditor : GridForm
    {
        /// <summary>
        /// Each check runs on its own, so every missing input is marked in one pass rather than
        /// stopping at the first. HasErrors is only ever set to true here and never cleared, so a
        /// state that arrives with HasErrors already true stays true.
        /// </summary>
        private void ValidateForm(ValidationState validation)
        {
            if (string.IsNullOrEmpty(this.commentTextEdit.Text))
            {
                this.SetFieldError(this.commentTextEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }

            // Validate at least on applies to choice
            if (!this.billToInsuranceCheck.Checked && !this.billToClientCheck.Checked && !this.billToPatientCheck.Checked)
            {
                // All three bill-to boxes get the error icon, because checking any one of them
                // would satisfy this rule.
                this.SetFieldError(this.billToInsuranceCheck, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                this.SetFieldError(this.billToClientCheck, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                this.SetFieldError(this.billToPatientCheck, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }

            // Bill types are required only when insurance billing is on and the selector is not
            // set to all. With SelectAll on, no explicit ids are needed, and the save sends an
            // empty list instead.
            if (this.billToInsuranceCheck.Checked && !this.billTypesSelector.SelectAll)
            {
                if (this.billTypesSelector.SelectedIdsView.Count() == 0)
                {
                    this.SetFieldError(this.billTypesSelector.requiredLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    validation.HasErrors = true;
                }
            }

            // Validate Payers
            if (this.payersSelector.Enabled)
            {
                // Payers are checked only while the selector is enabled, under the same rule:
                // either all payers, or at least one chosen id.
                if (!this.payersSelector.SelectAll)
                {
                    if (this.payersSelector.SelectedIdsView.Count() == 0)
                    {
                        this.SetFieldError(this.payersSelector.requiredLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        validation.HasErrors = true;
                    }
                }
            }

            // Validate Clients
            if (this.billToInsuranceCheck.Checked || this.billToClientCheck.Checked || this.billToPatientCheck.Checked)
            {
                // The enclosing condition is true as soon as any bill-to box is checked. When none
                // is checked, the bill-to error above is already raised and the client list is not
                // examined.
                if (!this.clientsSelector.SelectAll)
                {
                    if (this.clientsSelector.SelectedIdsView.Count() == 0)
                    {
                        this.SetFieldError(this.clientsSelector.requiredLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        validation.HasErrors = true;
                    }
                }
            }

            // Validate Patients
            if (this.billToInsuranceCheck.Checked || this.billToClientCheck.Checked || this.billToPatientCheck.Checked)
            {
                // The patient selector uses IsChecked and CheckedIds in place of SelectAll and
                // SelectedIdsView, and its error is shown on warningLabel.
                if (!this.patientsSelector.IsChecked)
                {
                    if (this.patientsSelector.CheckedIds.Count() == 0)
                    {
                        this.SetFieldError(this.patientsSelector.warningLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        validation.HasErrors = true;
                    }
                }
            }

            // Validate Charge
            if (this.chargeComboBox.SelectedItem == null)
            {
                this.SetFieldError(this.chargeComboBox, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }

            // A SelectedRowId without a value means no row is chosen in percentEdit.
            if (!this.percentEdit.SelectedRowId.HasValue)
            {
                this.SetFieldError(this.percentEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }

            // Validate EffectiveDate
            if (this.effectiveDate.EditValue == null)
            {
                this.SetFieldError(this.effectiveDate, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }

            // Validate Linked CPT Codes
            if (!this.billingSummary.SelectedIndexes.Any())
            {
                // At least one row must be selected in billingSummary, because those selected rows
                // are what InsertCptCodes and UpdateCptCodes later save.
                this.SetFieldError(this.billingSummary, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }
        }

        /// <summary>
        /// The handler signature lets this be wired to a control event. It resets every input that
        /// ValidateForm checks.
        /// </summary>
        private void ResetForm(object sender, System.EventArgs e)
        {
            this.commentTextEdit.Clear();
            this.billTypesSelector.ReloadSelection();
            this.payersSelector.ReloadSelection();
            this.clientsSelector.ReloadSelection();
            this.patientsSelector.CommitSelection();

            // When the command bar's Permissions equals CommentPermissions.Delete, the checkboxes
            // are set to the Indeterminate state. Otherwise they are plainly unchecked and the
            // all-selection flags are turned off.
            if (this.commandBar.Permissions == CommentPermissions.Delete)
            {
                this.billToInsuranceCheck.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                this.billToClientCheck.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                this.billToPatientCheck.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                this.billTypesSelector.selectAllCheck.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                this.payersSelector.selectAllCheck.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                this.clientsSelector.selectAllCheck.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                this.patientsSelector.selectAllCheck.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            }
            else
            {
                this.billToInsuranceCheck.Checked = false;
                this.billToClientCheck.Checked = false;
                this.billToPatientCheck.Checked = false;
                this.billTypesSelector.SelectAll = false;
                this.payersSelector.SelectAll = false;
                this.clientsSelector.SelectAll = false;
                this.patientsSelector.IsChecked = false;
            }

            var res = this.percentEdit.ClearEntity();
            // An index of -1 leaves the charge combo with no selected item, which is the case
            // ValidateForm reports.
            this.chargeComboBox.SelectedIndex = -1;
            // A null EditValue is the state ValidateForm treats as a missing effective date.
            this.effectiveDate.EditValue = null;

            // Reset Linked cpt Codes
            this.commentButtons.ClearComments();
            this.billingSummary.ResetSelection();
        }

        /// <summary>
        /// Builds the DTO from the entity and then replaces its four id lists with values taken
        /// from the selectors. An empty list is sent whenever a selector is set to all or does not
        /// apply. For example, with BillToInsurance false, BillTypes and Payers are both empty
        /// whatever is selected.
        /// </summary>
        private void SavePriceRule(MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingPriceRule priceRule)
        {
            MIVITIX.Core.DataTransferObjects.Billing.Rules.PriceRuleDTO priceRuleDTO = new MIVITIX.Core.DataTransferObjects.Billing.Rules.PriceRuleDTO(priceRule)
            {
                BillTypes = priceRule.BillToInsurance && !this.billTypesSelector.SelectAll ? System.Linq.Enumerable.ToList<int>(this.billTypesSelector.SelectedIdsView) : new System.Collections.Generic.List<int>(),
                Payers = priceRule.BillToInsurance && !this.payersSelector.SelectAll && this.payersSelector.SelectedIdsView.Any() ? System.Linq.Enumerable.ToList<int>(this.payersSelector.SelectedIdsView) : new System.Collections.Generic.List<int>(),
                Clients = !this.clientsSelector.SelectAll ? System.Linq.Enumerable.ToList<int>(this.clientsSelector.SelectedIdsView) : new System.Collections.Generic.List<int>(),
                Patients = !this.patientsSelector.IsChecked ? System.Linq.Enumerable.ToList<int>(this.patientsSelector.CheckedIds) : new System.Collections.Generic.List<int>(),
            };

            // The service is created on each call from the globally configured provider service,
            // and the using block disposes it after Update returns or throws.
            using (MIVITIX.Core.BusinessLogic.Services.Billing.Rules.PriceRuleService priceRuleService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Rules.PriceRuleService>())
            {
                priceRuleService.Update(priceRuleDTO);
            }
        }

        /// <summary>
        /// The rule is saved before its CPT rows are inserted, so the rows are written only after
        /// SavePriceRule has returned without throwing.
        /// </summary>
        private void SaveAndInsert(MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingPriceRule priceRule)
        {
            this.SavePriceRule(priceRule);
            this.InsertCptCodes(priceRule);
        }

        private void SaveAndUpdate(MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingPriceRule priceRule)
        {
            this.SavePriceRule(priceRule);
            this.UpdateCptCodes(priceRule);
        }

        private void InsertCptCodes(MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingPriceRule priceRule)
        {
            // The binder carries the rule so that its AssignPriceRuleId method can be passed to
            // ForEach as a delegate that receives each DTO.
            PriceRuleEditor.CptCodeBinder binder = new PriceRuleEditor.CptCodeBinder();
            binder.PriceRule = priceRule;

            using (MIVITIX.Core.BusinessLogic.Services.Billing.Rules.M2MBillingPriceRuleCptCodeService m2mBillingPriceRuleCptCodeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Rules.M2MBillingPriceRuleCptCodeService>())
            {
                // This direct cast throws InvalidCastException unless SelectedItems really is a
                // List of this DTO type. ForEach then changes the DTOs held in that list in place
                // before they are inserted.
                List<MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingPriceRuleCptCodeDTO> priceRuleCptCodeDTOs = (List<MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingPriceRuleCptCodeDTO>)this.billingSummary.SelectedItems;
                priceRuleCptCodeDTOs.ForEach(binder.AssignPriceRuleId);
                m2mBillingPriceRuleCptCodeService.Insert(priceRuleCptCodeDTOs);
            }
        }

        /// <summary>
        /// Unlike the insert path, the rule's Id goes to Update as a separate argument, and nothing
        /// is assigned to the DTOs first. The try/finally disposes the service the same way a using
        /// block would, including when Update throws.
        /// </summary>
        private void UpdateCptCodes(MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingPriceRule priceRule)
        {
            M2MBillingPriceRuleCptCodeService m2mBillingPriceRuleCptCodeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<M2MBillingPriceRuleCptCodeService>();

            try
            {
                List<MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingPriceRuleCptCodeDTO> priceRuleCptCodeDTOs = (List<MIVITIX.Core.DataTransferObjects.Billing.Rules.M2MBillingPriceRuleCptCodeDTO>)this.billingSummary.SelectedItems;
                m2mBillingPriceRuleCptCodeService.Update(priceRuleCptCodeDTOs, priceRule.Id);
            }
            finally
            {
                if (m2mBillingPriceRuleCptCodeService != null)
                {
                    m2mBillingPriceRuleCptCodeService.Dispose();
                }
            }
        }

        /// <summary>
        /// Setting Cancel on the event args is how this handler refuses the insert when
        /// CanSavePriceRule returns false.
        /// </summary>
        private void OnInserting(EntityVetoEventArgs<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingPriceRule> e)
        {
            if (!this.CanSavePriceRule(new MIVITIX.Core.DataTransferObjects.Billing.Rules.PriceRuleDTO(e.Entity)))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// This does the same as OnInserting, but for the update event and its own args type.
        /// </summary>
        private void OnUpdating(EntityCancelRequestEventArgs<MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingPriceRule> e)
        {
            if (!this.CanSavePriceRule(new MIVITIX.Core.DataTransferObjects.Billing.Rules.PriceRuleDTO(e.Entity)))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The id lists are filled the same way as in SavePriceRule, so the conflict check sees
        /// exactly the data that would be saved. It returns true straight away when
        /// CanInsertOrUpdate accepts the DTO, and no dialog is shown in that case.
        /// </summary>
        private bool CanSavePriceRule(MIVITIX.Core.DataTransferObjects.Billing.Rules.PriceRuleDTO priceRuleDTO)
        {
            using (MIVITIX.Core.BusinessLogic.Services.Billing.Rules.PriceRuleService priceRuleService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Rules.PriceRuleService>())
            {
                priceRuleDTO.BillTypes = priceRuleDTO.BillToInsurance && !this.billTypesSelector.SelectAll ? System.Linq.Enumerable.ToList<int>(this.billTypesSelector.SelectedIdsView) : new System.Collections.Generic.List<int>();
                priceRuleDTO.Payers = priceRuleDTO.BillToInsurance && !this.payersSelector.SelectAll && System.Linq.Enumerable.Count<int>(this.payersSelector.SelectedIdsView) > 0 ? System.Linq.Enumerable.ToList<int>(this.payersSelector.SelectedIdsView) : new System.Collections.Generic.List<int>();
                priceRuleDTO.Clients = !this.clientsSelector.SelectAll ? System.Linq.Enumerable.ToList<int>(this.clientsSelector.SelectedIdsView) : new System.Collections.Generic.List<int>();
                priceRuleDTO.Patients = !this.patientsSelector.IsChecked ? System.Linq.Enumerable.ToList<int>(this.patientsSelector.CheckedIds) : new System.Collections.Generic.List<int>();

                if (priceRuleService.CanInsertOrUpdate(priceRuleDTO, false))
                {
                    return true;
                }

                // This dialog is shown only after CanInsertOrUpdate has refused the DTO, and it
                // runs while the service is still open, so RulesConflict can still be read inside
                // the Abort case. Abort opens the conflicting rules and refuses the save, Retry
                // returns true, and any other result, Ignore included, returns false.
                switch (MessageDialogs.ShowMessage(ResourceStrings.GetString2(348384), ResourceStrings.GetString2(308173), ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved, System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore, "", this, SwitchState.Off))
                {
                    case System.Windows.Forms.DialogResult.Abort:
                        this.OpenFromQuery(priceRuleService.RulesConflict);
                        return false;
                    case System.Windows.Forms.DialogResult.Retry:
                        return true;
                    default:
                        return false;
                }
            }
        }
    }
}
