/*
 * Fills this form's modifier-rule editor from a stored rule and reads the editor back into a rule
 * DTO. LoadRule fetches a rule's DTO by id and copies it into the controls: the bill-to flags, the
 * charge kind and the row of that kind, the bill-type, payer, client, patient and modifier
 * selections, the combined-charge counts and id lists, the CPT codes, and the override flag.
 * BuildModifierRuleDto goes the other way, writing the control selections onto a DTO the caller
 * passes in. It reads the same six combined-charge id fields that LoadRule sets, so each list
 * round-trips through one field. The event handlers keep dependent controls in step: a new charge
 * kind reloads its row list, and bill-type changes go through RefreshBillTypePayers, which filters
 * and enables the payer list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ColumnSortConfigurator : GridForm
    {
        /// <summary>
        /// Loads the DTO for e's id through a ModifierRulesService that the using block disposes,
        /// while a splash locks the parent form. CPT codes are taken from e itself, not from the
        /// fetched DTO.
        /// </summary>
        private void LoadRule(BillingModifierRule e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Locked);
            using (var billingModifierRulesService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierRulesService>())
            {
                // Bill to fields
                var dto = billingModifierRulesService.GetModifierRuleDtoById(e.Id);
                this.notesEdit.Text = dto.Name;
                this.testCheck.Checked = dto.BillToInsurance;
                this.includeInactiveCheck.Checked = dto.BillToClient;
                this.onlyActiveCheck.Checked = dto.BillToPatient;
                // The EnumItem pairs the enum's display string with its value; UpdateChargeOptions
                // expects an EnumItem and returns early for anything else.
                this.chargeComboBox.EditValue = new EnumItem(EnumHelper.ValueToString(dto.Charge, true), dto.Charge);
                this.effectiveDateEdit.EditValue = dto.EffectiveDate;
                this.countSpinEdit.Value = dto.AmountDays;

                // The row selection below depends on the cache's data, so the load is waited on
                // synchronously when it has not completed yet.
                if (!this.cacheWriter.LoadDataAsync().IsCompleted)
                    this.cacheWriter.LoadDataAsync().Wait();

                // Arrange For fields
                if (dto.TestId != null)
                    this.cacheWriter.SelectedRowId = dto.TestId;
                else if (dto.AdditionalFeeId != null)
                    this.cacheWriter.SelectedRowId = dto.AdditionalFeeId;
                else if (dto.ProcedureId != null)
                    this.cacheWriter.SelectedRowId = dto.ProcedureId;
                else if (dto.TravelFeeId != null)
                    this.cacheWriter.SelectedRowId = dto.TravelFeeId;
                else if (dto.OrganismId != null)
                    this.cacheWriter.SelectedRowId = dto.OrganismId;
                else if (dto.SensitivityId != null)
                    this.cacheWriter.SelectedRowId = dto.SensitivityId;
                else if (dto.BillingRuleId != null)
                    this.cacheWriter.SelectedRowId = dto.BillingRuleId;

                this.commentPopup.AddComment(dto.Comments);

                // Bill to groups
                if (dto.BillToInsurance)
                {
                    //BillType
                    this.billTypeList.SelectAll = dto.AllBillTypes;
                    // When AllBillTypes is true the stored list is skipped, because
                    // BuildModifierRuleDto saves an empty list in that case.
                    if (!dto.AllBillTypes)
                        this.billTypeList.SetSelectedIds(dto.BillTypes);

                    //Payer
                    this.payerList.SelectAll = dto.AllPayers;
                    // For example, with AllPayers false and no stored payers, the payer list is
                    // disabled and nothing in it is selected.
                    this.payerList.Enabled = dto.AllPayers || dto.Payers.Any();
                    if (!dto.AllPayers)
                        if (dto.Payers.Any())
                            this.payerList.SetSelectedIds(dto.Payers);
                }
                else
                {
                    // Without bill-to-insurance the bill-type and payer groups stay disabled, and
                    // BuildModifierRuleDto then saves empty lists for both.
                    this.billTypeList.Enabled = false;
                    this.payerList.Enabled = false;
                }

                // Client
                RefreshBillTypePayers();
                this.chargeList.SelectAll = dto.AllClients;
                if (!dto.AllClients)
                    this.chargeList.SetSelectedIds(dto.Clients);
                // Patient
                this.loadingOverlay.IsChecked = dto.AllPatients;
                if (!dto.AllPatients)
                    this.loadingOverlay.SetPreselectedIds(dto.Patients);

                // Modifier
                this.modifierLoader.SelectAll = false;
                // The DTO has no all-modifiers flag, and BuildModifierRuleDto reads modifiers from
                // SelectedIdsView without a SelectAll check.
                this.modifierLoader.SetSelectedIds(dto.Modifiers);
                this.actionPanel.Enabled = true;

                #region Related Tests

                // Each combined-charge list sets its button's SelectedAmount, a count field and an
                // id field copied with ToList. For example, three CombineTests ids give
                // SelectedAmount 3, pendingCount 3 and a three-item selectedProcedureIds.
                this.sixthQuantityButton.SelectedAmount = dto.CombineTests.Count();
                this.selectedProcedureIds = dto.CombineTests.ToList();
                this.pendingCount = this.sixthQuantityButton.SelectedAmount;

                this.additionalFeesButton.SelectedAmount = dto.CombineAdditionalFees.Count();
                this.selectedRuleCount = this.additionalFeesButton.SelectedAmount;
                this.selectedOrganismIds = dto.CombineAdditionalFees.ToList();

                this.thirdQuantityButton.SelectedAmount = dto.CombineTravelFees.Count();
                this.selectedPayerCount = this.thirdQuantityButton.SelectedAmount;
                this.selectedBillTypeIds = dto.CombineTravelFees.ToList();

                this.fourthQuantityButton.SelectedAmount = dto.CombineProcedures.Count();
                this.selectedBillTypeCount = this.fourthQuantityButton.SelectedAmount;
                this.selectedTestIds = dto.CombineProcedures.ToList();

                this.organismsButton.SelectedAmount = dto.CombineOrganisms.Count();
                this.selectedChargeCount = this.organismsButton.SelectedAmount;
                this.selectedPayerIds = dto.CombineOrganisms.ToList();

                this.firstQuantityButton.SelectedAmount = dto.CombineSensitivities.Count();
                this.defaultQuantity = this.firstQuantityButton.SelectedAmount;
                this.selectedChargeIds = dto.CombineSensitivities.ToList();

                #endregion

                #region CptCodes

                this.cptCodeCacheWriter.ClearSelection();

                var cptCodesList = new List<M2MBillingCptCodeModifierRuleDTO>();
                foreach (var cptCode in e.CptCodes)
                {
                    // BillingModifierRuleId is set to 0 here. BuildModifierRuleDto reads back only
                    // CptCodeId from these items.
                    cptCodesList.Add(new M2MBillingCptCodeModifierRuleDTO
                    {
                        Id = cptCode.Id,
                        CptCodeId = cptCode.BillingCptCodeId,
                        Code = cptCode.CptCode.Code,
                        Name = cptCode.CptCode.Name,
                        BillingModifierRuleId = 0,
                        Active = cptCode.Active,
                        CptCodeActive = cptCode.CptCode.Active,
                    });
                }
                this.cptCodeCacheWriter.SelectedItems = cptCodesList;

                #endregion

                // The handler is detached while the stored value is set, so OnOverrideCheckChanged
                // does not run during the load.
                this.overrideCheck.CheckedChanged -= OnOverrideCheckChanged;
                this.overrideCheck.Checked = e.AllCharges;
                this.overrideCheck.CheckedChanged += OnOverrideCheckChanged;

                // Called directly because the detached handler did not apply the override state.
                ApplyOverrideState();

                // The splash is closed only after every section has been filled.
                SplashHelper.CloseSplash(true);
            }
        }

        private void OnBillingOptionsChanged(object sender, CollectionChangedEventArgs e)
        {
            RefreshBillTypePayers();
        }

        private void OnInsuranceChecked(object sender, EventArgs e)
        {
            ShowAllUIManagers(true);
        }

        private void OnInsuranceUnchecked(object sender, EventArgs e)
        {
            ShowAllUIManagers(false);
        }

        /// <summary>
        /// The test, fee and procedure selection handlers all make the same RefreshGroupStates
        /// call.
        /// </summary>
        private void OnTestSelectionChanged(object sender, EventArgs e)
        {
            RefreshGroupStates();
        }

        private void OnFeeSelectionChanged(object sender, EventArgs e)
        {
            RefreshGroupStates();
        }

        private void OnProcedureSelectionChanged(object sender, EventArgs e)
        {
            RefreshGroupStates();
        }

        private void OnChargeChanged(object sender, EventArgs e)
        {
            UpdateChargeOptions();
        }

        /// <summary>
        /// Clears the current row, its entity and saved state before any early return, so an empty
        /// or unrecognised charge leaves the row picker empty.
        /// </summary>
        private void UpdateChargeOptions()
        {
            this.cacheWriter.SelectedRowId = null;
            this.cacheWriter.ClearEntity();
            this.cacheWriter.SaveChanges();

            if (chargeComboBox.EditValue == null || string.IsNullOrEmpty(chargeComboBox.EditValue.ToString())) return;

            // Only an EnumItem carries the BillingCharge value needed by the switch.
            if (!(chargeComboBox.EditValue is EnumItem selectEdit)) return;

            switch ((BillingCharge)selectEdit.Value)
            {
                case BillingCharge.Test:
                    LoadTestBasics();
                    break;
                case BillingCharge.AdditionalFee:
                    LoadAdditionalFees();
                    break;
                case BillingCharge.Procedure:
                    LoadProcedures();
                    break;
                case BillingCharge.TravelFee:
                    LoadTravelFees();
                    break;
                case BillingCharge.Organism:
                    LoadOrganisms();
                    break;
                case BillingCharge.Sensitivity:
                    LoadSensitivities();
                    break;
                case BillingCharge.BillingRule:
                    LoadBillingRules();
                    break;
                // An unlisted charge returns before the picker is enabled, so cacheWriter's
                // Enabled stays as it was.
                default:
                    return;
            }

            this.cacheWriter.Enabled = true;
        }

        /// <summary>
        /// Opens a new editor form over the given rules as a tracked modal dialog and disposes it
        /// in the finally block, even if showing it throws.
        /// </summary>
        private void ShowRuleEditor(IList<BillingModifierRule> billingModifierRules)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(348449), false, false, ParentFormState.Locked);

            var form = new ColumnSortConfigurator(billingModifierRules.AsQueryable());
            try
            {
                // The splash covers only the construction of the form and is closed before the
                // modal dialog opens.
                SplashHelper.CloseSplash(true);
                var _ = WinFormsHelpers.ShowDialogTracked(form, this);
            }
            finally
            {
                form?.Dispose();
            }
        }

        /// <summary>
        /// Writes onto ruleInformation itself, since billingModifierRulesDTO is the same reference,
        /// and returns that same object. Pass false for SetCombineGrids to keep the combine lists
        /// it already holds.
        /// </summary>
        private ModifierRuleDTO BuildModifierRuleDto(ModifierRuleDTO ruleInformation, bool SetCombineGrids = true)
        {
            var billingModifierRulesDTO = ruleInformation;

            //Bill To Insurance - Billtype - Payer
            billingModifierRulesDTO.BillTypes = ruleInformation.BillToInsurance ? ((this.billTypeList.SelectAll) ? new List<int>() : this.billTypeList.SelectedIdsView.ToList()) : new List<int>();
            // An empty list means all when SelectAll is on, and also means none when
            // BillToInsurance is false. For example, insurance on with three payers ticked gives
            // those three ids, while insurance off gives an empty list.
            billingModifierRulesDTO.Payers = ruleInformation.BillToInsurance ? ((this.payerList.SelectAll) ? new List<int>() : this.payerList.SelectedIdsView.ToList()) : new List<int>();
            //Client
            billingModifierRulesDTO.Clients = !this.chargeList.SelectAll ? this.chargeList.SelectedIdsView.ToList() : new List<int>();
            //Patient
            billingModifierRulesDTO.Patients = !this.loadingOverlay.IsChecked ? this.loadingOverlay.CheckedIds.ToList() : new List<int>();
            //Modifier
            billingModifierRulesDTO.Modifiers = this.modifierLoader.SelectedIdsView.ToList();
            // Cpt Codes
            var cptCodesList = this.cptCodeCacheWriter.SelectedItems.Cast<M2MBillingCptCodeModifierRuleDTO>().ToList();
            // Only the CPT code ids are saved; the Id and Active values on the items are not
            // copied to the DTO.
            var cptCodesIds = cptCodesList.Select(a => a.CptCodeId);
            billingModifierRulesDTO.CptCodes = cptCodesIds.ToList();

            // Combined charges
            if (SetCombineGrids)
            {
                // These assign the field lists themselves, so the DTO and the form share the same
                // list objects.
                billingModifierRulesDTO.CombineTests = this.selectedProcedureIds;
                billingModifierRulesDTO.CombineAdditionalFees = this.selectedOrganismIds;
                billingModifierRulesDTO.CombineProcedures = this.selectedTestIds;
                billingModifierRulesDTO.CombineTravelFees = this.selectedBillTypeIds;
                billingModifierRulesDTO.CombineOrganisms = this.selectedPayerIds;
                billingModifierRulesDTO.CombineSensitivities = this.selectedChargeIds;
            }

            return ruleInformation;
        }

        /// <summary>
        /// Filters and enables the payer list from the current bill-type selection, using the
        /// BillTypeService only when specific bill types are ticked. For example, with bill types 2
        /// and 5 ticked and select-all off, payers are limited to those linked to either type.
        /// </summary>
        private void RefreshBillTypePayers()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            {
                var billTypes = this.billTypeList.SelectedIdsView?.ToList() ?? new List<int>();
                var billtypesIds = new HashSet<int>(billTypes);

                // The specific-types branch needs at least one id and select-all off. A tri-state
                // check that is neither Checked nor Unchecked falls through to the end.
                if (billtypesIds.Count > 0 && this.billTypeList.selectAllCheck.CheckState == CheckState.Unchecked)
                {
                    var listBillTypes = service.GetBillTypesMultiplePayers(billtypesIds).ToList();

                    if (listBillTypes.Any())
                    {
                        // Distinct removes payers shared by several of the selected bill types.
                        var listPayersBytypebills = listBillTypes.SelectMany(a => a.Payers).Select(a => a.Id).Distinct().ToList();

                        if (this.payerList.selectAllCheck.CheckState == CheckState.Checked)
                            SetPayersEnabled(true);
                        else
                            SetPayersEnabled(true, true);

                        this.payerList.FilterItems<PayerDTO, PayerEditorBinder>(a => listPayersBytypebills.Contains(a.Id));
                        return;
                    }

                    // None of the selected bill types has payer data, so the payer selection is
                    // reloaded and the list is disabled.
                    this.payerList.ReloadSelection();
                    SetPayersEnabled(false);
                    return;
                }

                // With all bill types selected, every payer record is shown and the list is
                // enabled.
                if (this.billTypeList.selectAllCheck.CheckState == CheckState.Checked)
                {
                    if (this.payerList.selectAllCheck.CheckState == CheckState.Checked)
                        SetPayersEnabled(true);
                    else
                        SetPayersEnabled(true, true);

                    this.payerList.RefreshRecords();
                    return;
                }

                // With no bill types ticked, the payer selection is reloaded before the list is
                // disabled.
                if (this.billTypeList.selectAllCheck.CheckState == CheckState.Unchecked)
                    this.payerList.ReloadSelection();
                SetPayersEnabled(false);
            }
        }

        /// <summary>
        /// With invertSelectAll, enabling turns SelectAll off; otherwise SelectAll follows enabled.
        /// For example, (true, true) enables the list with SelectAll false.
        /// </summary>
        private void SetPayersEnabled(bool enabled, bool invertSelectAll = false)
        {
            // hasPendingChanges is set to the same value as enabled, so disabling the payers also
            // sets it to false.
            hasPendingChanges = enabled;
            this.payerList.Enabled = enabled;
            this.payerList.ShowRequiredMark = enabled;
            if (invertSelectAll)
                this.payerList.SelectAll = !enabled;
            else
                this.payerList.SelectAll = enabled;
        }
    }
}
