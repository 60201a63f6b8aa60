/*
 * Runs a billing modifier rule form. It resets the form's inputs, checks required fields and
 * copies the inputs into a BillingModifierRule entity. Inserts and updates are vetoed through
 * ValidateRule, which asks ModifierRulesService whether the rule clashes with an existing one and
 * lets the user choose what to do. SaveRuleRelations pushes the rule's related selections to the
 * service and, when the Billing license module is enabled, marks charges for recalculation. Each
 * service is created per call through IProviderService and disposed by a using block once its one
 * call returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using LIS.Services.Setting;

namespace App.Billing
{
    internal partial class ColumnSortConfigurator : GridForm
    {

        /// <summary>
        /// Looks up the CPT code tied to a sensitivity id with a SensitivityService that lives only
        /// for this call; the DTO comes back exactly as the service returns it.
        /// </summary>
        private CptCodeDTO GetSensitivityCptCode(int sensitivityId)
        {
            var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SensitivityService>();

            // The using block disposes the service even when the lookup throws.
            using (service)
            {
                return service.GetCptCodeBySensitivityId(sensitivityId);
            }
        }

        /// <summary>
        /// Same pattern as GetSensitivityCptCode, using TravelFeeService and a travel fee id.
        /// </summary>
        private CptCodeDTO GetTravelFeeCptCode(int travelFeeId)
        {
            var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();

            using (service)
            {
                return service.GetCptCodeByTravelFeeId(travelFeeId);
            }
        }

        /// <summary>
        /// Puts the form back into its empty state: texts, dates, counters, amount buttons and id
        /// collections are cleared, and then the check boxes are set according to the command bar
        /// permissions.
        /// </summary>
        private void ResetBillingRuleForm(Object sender, EventArgs e)
        {
            notesEdit.Clear();
            chargeComboBox.SelectedIndex = -1;
            // Any pending edit in cacheWriter is cancelled before the control is disabled.
            cacheWriter.CancelEditing();
            cacheWriter.Enabled = false;
            effectiveDateEdit.EditValue = null;
            countSpinEdit.Value = 0;
            commentPopup.ClearComments();
            actionPanel.Enabled = false;
            sixthQuantityButton.SelectedAmount = 0;
            additionalFeesButton.SelectedAmount = 0;
            fourthQuantityButton.SelectedAmount = 0;
            thirdQuantityButton.SelectedAmount = 0;
            organismsButton.SelectedAmount = 0;
            pendingCount = 0;
            selectedRuleCount = 0;
            selectedBillTypeCount = 0;
            selectedPayerCount = 0;
            selectedChargeCount = 0;
            defaultQuantity = 0;
            firstQuantityButton.SelectedAmount = 0;
            selectedProcedureIds.Clear();
            selectedOrganismIds.Clear();
            selectedTestIds.Clear();
            selectedBillTypeIds.Clear();
            selectedPayerIds.Clear();
            selectedChargeIds.Clear();
            testCheck.Checked = false;
            includeInactiveCheck.Checked = false;
            onlyActiveCheck.Checked = false;
            // These reloads come after the id collections above have been cleared.
            billTypeList.ReloadSelection();
            chargeList.ReloadSelection();
            payerList.ReloadSelection();
            loadingOverlay.CommitSelection();
            modifierLoader.ReloadSelection();
            // With Delete permissions, the four select-all boxes and the three bill-to checks
            // become tri-state and start Indeterminate. Otherwise they are two-state and
            // unchecked. Either branch overrides the Checked = false assignments made just above.
            if (commandBar.Permissions == CommentPermissions.Delete)
            {
                // Grayed states are switched on first, ahead of the Indeterminate assignments that
                // follow.
                SetAllowGrayed(true);
                chargeList.selectAllCheck.CheckState = CheckState.Indeterminate;
                billTypeList.selectAllCheck.CheckState = CheckState.Indeterminate;
                loadingOverlay.selectAllCheck.CheckState = CheckState.Indeterminate;
                payerList.selectAllCheck.CheckState = CheckState.Indeterminate;
                testCheck.CheckState = CheckState.Indeterminate;
                includeInactiveCheck.CheckState = CheckState.Indeterminate;
                onlyActiveCheck.CheckState = CheckState.Indeterminate;
            }
            else
            {
                SetAllowGrayed(false);
                chargeList.SelectAll = false;
                billTypeList.SelectAll = false;
                payerList.SelectAll = false;
                loadingOverlay.IsChecked = false;
                testCheck.Checked = false;
                includeInactiveCheck.Checked = false;
                onlyActiveCheck.Checked = false;
            }
            // Runs after every selection has been reset, so it sees the empty state.
            RefreshBillTypePayers();
            cptCodeCacheWriter.ClearSelection();
            overrideCheck.Checked = false;
        }

        /// <summary>
        /// Toggles AllowGrayed on seven check editors: the three bill-to checks and the select-all
        /// boxes of the bill type, payer, charge and loadingOverlay lists.
        /// </summary>
        private void SetAllowGrayed(bool isAllControls)
        {
            testCheck.Properties.AllowGrayed = isAllControls;
            includeInactiveCheck.Properties.AllowGrayed = isAllControls;
            onlyActiveCheck.Properties.AllowGrayed = isAllControls;

            billTypeList.selectAllCheck.Properties.AllowGrayed = isAllControls;
            payerList.selectAllCheck.Properties.AllowGrayed = isAllControls;
            chargeList.selectAllCheck.Properties.AllowGrayed = isAllControls;
            loadingOverlay.selectAllCheck.Properties.AllowGrayed = isAllControls;
        }

        /// <summary>
        /// isEnabled drives only countSpinEdit; detailsGroup is enabled in every case.
        /// hasPendingChanges is set only when all bill types are selected and is never cleared
        /// here.
        /// </summary>
        private void SetEditingEnabled(bool isEnabled)
        {
            detailsGroup.Enabled = true;
            if (billTypeList.SelectAll)
            {
                hasPendingChanges = true;
            }
            RefreshGroupStates();
            countSpinEdit.Enabled = isEnabled;

            RefreshBillTypePayers();
        }

        /// <summary>
        /// Runs every check without returning early, so each missing field gets its error icon in
        /// one pass. HasErrors is only ever set to true, so a state that is already in error stays
        /// in error.
        /// </summary>
        private void ValidateRequiredFields(ValidationState validationState)
        {
            if (string.IsNullOrEmpty(notesEdit.Text))
            {
                SetFieldError(notesEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }

            // Payers are required only while the payer list is enabled and "select all" is off.
            if (payerList.Enabled)
            {
                if (!payerList.SelectAll)
                {
                    if (payerList.SelectedIdsView.Count() == 0)
                    {
                        SetFieldError(payerList, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        validationState.HasErrors = true;
                    }
                }
            }

            // At least one bill-to box is required; PopulateRule maps testCheck,
            // includeInactiveCheck and onlyActiveCheck to BillToInsurance, BillToClient and
            // BillToPatient. When none is checked, all three are marked.
            if (!testCheck.Checked)
            {
                if (!includeInactiveCheck.Checked && !onlyActiveCheck.Checked)
                {
                    SetFieldError(testCheck, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    SetFieldError(includeInactiveCheck, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    SetFieldError(onlyActiveCheck, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    validationState.HasErrors = true;
                }
            }

            // Bill types are required only when billing to insurance, unless all bill types are
            // selected.
            if (testCheck.Checked)
            {
                if (!billTypeList.SelectAll)
                {
                    if (billTypeList.SelectedIdsView.Count() == 0)
                    {
                        SetFieldError(billTypeList, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        validationState.HasErrors = true;
                    }
                }
            }

            // Whenever any bill-to box is checked, the charge list (stored as AllClients) needs
            // "select all" or at least one id.
            if (testCheck.Checked || includeInactiveCheck.Checked || onlyActiveCheck.Checked)
            {
                if (!chargeList.SelectAll)
                {
                    if (chargeList.SelectedIdsView.Count() == 0)
                    {
                        SetFieldError(chargeList, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        validationState.HasErrors = true;
                    }
                }
            }

            // The same rule for loadingOverlay (stored as AllPatients), read through IsChecked and
            // CheckedIds instead of SelectAll and SelectedIdsView.
            if (testCheck.Checked || includeInactiveCheck.Checked || onlyActiveCheck.Checked)
            {
                if (!loadingOverlay.IsChecked)
                {
                    if (loadingOverlay.CheckedIds.Count() == 0)
                    {
                        SetFieldError(loadingOverlay, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        validationState.HasErrors = true;
                    }
                }
            }

            // An EditValue whose text is empty counts as missing, just like null.
            if (chargeComboBox.EditValue == null || string.IsNullOrEmpty(chargeComboBox.EditValue.ToString()))
            {
                SetFieldError(chargeComboBox, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }

            // A row in cacheWriter is required unless overrideCheck (stored as AllCharges) is
            // checked.
            if (!overrideCheck.Checked)
            {
                if (!cacheWriter.SelectedRowId.HasValue)
                {
                    SetFieldError(cacheWriter, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    validationState.HasErrors = true;
                }
            }

            if (effectiveDateEdit.EditValue == null)
            {
                SetFieldError(effectiveDateEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }

            // The modifier list has no select-all alternative, so at least one id is always
            // required.
            if (modifierLoader.SelectedIdsView.Count() == 0)
            {
                SetFieldError(modifierLoader, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }
        }

        /// <summary>
        /// Copies the form inputs into the entity field by field; it saves nothing itself.
        /// </summary>
        private void PopulateRule(BillingModifierRule newRule, bool isNew)
        {
            newRule.Name = notesEdit.Text;
            newRule.BillToInsurance = testCheck.Checked;
            newRule.BillToClient = includeInactiveCheck.Checked;
            newRule.BillToPatient = onlyActiveCheck.Checked;
            newRule.AllBillTypes = billTypeList.SelectAll;
            newRule.AllPayers = payerList.SelectAll;
            newRule.AllClients = chargeList.SelectAll;
            newRule.AllPatients = loadingOverlay.IsChecked;

            // Needs chargeComboBox.EditValue to hold an EnumItem whose Value is a BillingCharge.
            // If EditValue is null, reading .Value throws NullReferenceException.
            var charge = (BillingCharge)((EnumItem)chargeComboBox.EditValue).Value;

            newRule.Charge = charge;
            // Only the id field that matches the chosen charge receives cacheWriter's row; the
            // other six become null. For example, charge Procedure with row 42 gives ProcedureId
            // 42, and TestId, AdditionalFeeId and the rest stay null.
            newRule.TestId = charge == BillingCharge.Test ? cacheWriter.SelectedRowId : default(int?);
            newRule.AdditionalFeeId = charge == BillingCharge.Additional ? cacheWriter.SelectedRowId : default(int?);
            newRule.ProcedureId = charge == BillingCharge.Procedure ? cacheWriter.SelectedRowId : default(int?);
            newRule.TravelFeeId = charge == BillingCharge.TravelFee ? cacheWriter.SelectedRowId : default(int?);
            newRule.OrganismId = charge == BillingCharge.Organism ? cacheWriter.SelectedRowId : default(int?);
            newRule.SensitivityId = charge == BillingCharge.Sensitivity ? cacheWriter.SelectedRowId : default(int?);
            newRule.BillingRuleId = charge == BillingCharge.BillingRule ? cacheWriter.SelectedRowId : default(int?);
            // The cast works only when EditValue is null or a boxed DateTime; any other type
            // throws InvalidCastException.
            newRule.EffectiveDate = (DateTime?)effectiveDateEdit.EditValue;

            // The explicit cast from the spin editor's decimal value truncates toward zero, so 3.7
            // is stored as 3.
            newRule.AmountDays = (int)countSpinEdit.Value;
            newRule.Comments = commentPopup.GetSelectionKey();
            newRule.AllCharges = overrideCheck.Checked;
        }

        /// <summary>
        /// Wraps the entity in a ModifierRuleDTO and cancels the insert when ValidateRule rejects
        /// it.
        /// </summary>
        private void OnRuleInserting(EntityVetoEventArgs<BillingModifierRule> e)
        {
            if (!ValidateRule(new ModifierRuleDTO(e.Entity), true))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Does the same for updates.
        /// </summary>
        private void OnRuleUpdating(EntityCancelRequestEventArgs<BillingModifierRule> e)
        {
            if (!ValidateRule(new ModifierRuleDTO(e.Entity), true))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Fills the DTO through BuildModifierRuleDto and asks the service whether the rule may be
        /// saved. A clash opens an Abort/Retry/Ignore dialog whatever displayMessage holds; that
        /// flag only reaches BuildModifierRuleDto.
        /// </summary>
        private Boolean ValidateRule(ModifierRuleDTO modifierRuleDto, Boolean displayMessage = true)
        {
            using (var modifierRuleService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>())
            {
                modifierRuleDto = BuildModifierRuleDto(modifierRuleDto, displayMessage);
                // The second tuple value holds the existing rule that clashes, and it is used only
                // by the Abort branch.
                var (canInsertOrUpdate, existingModifierRuleWithUniqueViolation) = modifierRuleService.CanInsertOrUpdate(modifierRuleDto);

                bool result;

                if (canInsertOrUpdate)
                {
                    result = true;
                }
                else
                {
                    // Closed here and reopened only on Retry, so after Abort or Ignore the method
                    // returns with the splash closed.
                    SplashHelper.CloseSplash(true);

                    switch (MessageDialogs.ShowMessage(LIS.Properties.Resources.Error,
                                            LIS.Properties.Resources.BillingModifierAlreadyExistDetailUniqueViolation,
                                            LIS.Properties.Resources.BillingModifierAlreadyExist,
                                            string.Empty,
                                            ReviewStage.Approved,
                                            MessageBoxButtons.AbortRetryIgnore, "", this,
                                            SwitchState.Off))
                    {
                        // Abort opens the rules that conflict with this one for review and then
                        // rejects the save, so the caller cancels the insert or update.
                        case DialogResult.Abort:
                            // The review form is opened on the UI thread through
                            // InvokeOnUiThread3.
                            InvokeOnUiThread3(() => ShowRuleEditor(existingModifierRuleWithUniqueViolation));

                            result = false;
                            break;

                        // Retry shows the splash again and returns true, so the insert or update
                        // goes ahead despite the reported clash.
                        case DialogResult.Retry:
                            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.ModifierRuleFeedback02, LIS.Properties.Resources.ModifierRuleFeedback03, false, false, ParentFormState.Unlocked);

                            result = true;
                            break;

                        // Ignore, and any other dialog result, rejects the save.
                        default:
                            result = false;
                            break;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Only Id and BillToInsurance are set by hand; BuildModifierRuleDto supplies the rest
        /// before the service updates the rule's relations.
        /// </summary>
        private void SaveRuleRelations(BillingModifierRule newRule)
        {
            var rulesDto = new ModifierRuleDTO
            {
                Id = newRule.Id,
                BillToInsurance = newRule.BillToInsurance
            };

            rulesDto = BuildModifierRuleDto(rulesDto, true);

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>())
            {
                service.UpdateModifierRuleRelations(rulesDto);
            }

            // A missing license setting falls through ?? to false, so nothing is marked for
            // recalculation.
            if (SettingsStore.LoadSetting<LicenseSetting>()?.IsFeatureEnabled(LIS.Enums.LicenseModule.Billing) ?? false)
            {
                MarkChargesForRecalculation(newRule.Id);
            }
        }

        /// <summary>
        /// Repeats the null and Billing module checks itself, so it works the same when called on
        /// its own. It asks ChargeService to flag the orders affected by the given modifier rule id
        /// for recalculation.
        /// </summary>
        private void MarkChargesForRecalculation(int modifierSelectedId)
        {
            var licenseSetting = SettingsStore.LoadSetting<LicenseSetting>();

            if (licenseSetting == null) return;

            if (licenseSetting.IsFeatureEnabled(LIS.Enums.LicenseModule.Billing))
            {
                using (var chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                {
                    chargeService.MarkOrderRecalculateByModifierRule(modifierSelectedId);
                }
            }
        }
    }
}
