/*
 * Fills the price rule editor's selectors and its shared percentEdit grid with lookup data, and
 * keeps the bill-to checkboxes, bill type, payer, client and patient selectors in step with one
 * another. Each Load method points percentEdit at one entity form type, binds a row source and
 * reloads it, so the last one called decides what the grid shows. RefreshPayerSelection narrows
 * payers to those linked to the chosen bill types and goes through SetPayerSelectionState, which
 * stores the enabled flag in isInitializing. UpdateGroupStates later reads that flag to decide
 * whether payers stay editable. The select-all on and off handlers switch the checkboxes between
 * two-state and three-state behavior.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PriceRuleEditor : GridForm
    {
        private void LoadPatients()
        {
            List<int> selectedPatients = new List<int>();

            // When an existing rule is being edited, its stored patient ids are preselected; a new
            // rule starts with an empty list.
            if (SelectedId.HasValue)
            {
                selectedPatients = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PriceRuleService>().GetById(SelectedId.Value).Patients.ToList();
            }

            // The preselected ids and a sort configuration are passed when the loader is bound,
            // and the matching sort is then applied when the data is initialized.
            patientsSelector.BindLoader<PatientDTO, PatientModel2, PatientForm>(selectedPatients, "PatientZonesControlTitle", DelegateCache.Instance.ConfigurePatientSort).InitializeData<PatientDTO, PatientModel2>(DelegateCache.Instance.ApplyPatientSorting);
            patientsSelector.ToggleCustomization();
        }

        private void LoadLookupData()
        {
            // Binds test items to the grid; the entity type set first is the form used for rows of
            // that type.
            percentEdit.SetEntityType(typeof(TestDetailsForm)).BindList<TestItem>(BindTestItems);
            percentEdit.ReloadData();
        }

        private void LoadAdditionalFees()
        {
            percentEdit.SetEntityType(typeof(AdditionalFeeForm)).BindList<AditionalFeeDTO>(BindAdditionalFees);
            percentEdit.ReloadData();
        }

        private void LoadOtherLookups()
        {
            percentEdit.SetEntityType(typeof(ProcedureForm)).BindList<TestPanel>(BindTestPanels);
            percentEdit.ReloadData();
        }

        private void LoadTravelFees()
        {
            // The travel fees are fetched once and handed to the filter scope, so the grid
            // configuration works on this one fetched list.
            var travelFees = travelFeeService.GetAll();
            percentEdit.SetEntityType(typeof(TravelFeeForm)).BindList<TravelFeeDTO>(new TravelFeeFilterScope { TravelFees = travelFees }.ConfigureTravelFeeGrid);
            percentEdit.ReloadData();
        }

        private void LoadCatalogItems()
        {
            percentEdit.SetEntityType(typeof(OrganismEditForm)).BindList<Organism2>(BindLookupItems);
            percentEdit.ReloadData();
        }

        private void LoadSensitivities()
        {
            percentEdit.SetEntityType(typeof(SensitivityEditForm)).BindList<SensitivityDTO>(BindSensitivities);
            percentEdit.ReloadData();
        }

        private void RefreshPayerSelection()
        {
            using (var serviceBillType = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            using (var servicePayer = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>())
            {
                // A null selection view is treated as an empty list, so the rest of the method
                // never has to check for null.
                var filter = billTypesSelector.SelectedIdsView?.ToList() ?? new List<int>();
                var selectedBillTypes = new HashSet<int>(filter);

                if (selectedBillTypes.Any())
                {
                    // Narrowing to linked payers only happens when specific bill types are picked
                    // and the select-all box is fully unchecked.
                    if (billTypesSelector.selectAllCheck.CheckState == CheckState.Unchecked)
                    {
                        var billTypes = serviceBillType.GetBillTypesMultiplePayers(selectedBillTypes);

                        if (billTypes.Any())
                        {
                            // Collects the union of payer ids across the chosen bill types; for
                            // example, payers {1,2} and {2,3} give {1,2,3}.
                            var selectedPayers = new HashSet<int>();
                            foreach (var billType in billTypes)
                            {
                                foreach (var payer in billType.Payers)
                                {
                                    if (!selectedPayers.Contains(payer.Id))
                                        selectedPayers.Add(payer.Id);
                                }
                            }

                            // Keeps only the payers from the full list whose ids appear in the
                            // collected set.
                            List<PayerDTO> payers = servicePayer.GetAll().Where(x => selectedPayers.Contains(x.Id)).ToList();

                            // If the payer select-all is already checked it stays checked;
                            // otherwise (true, true) enables the selector with SelectAll cleared,
                            // and the derived payers are then selected one by one.
                            if (payersSelector.selectAllCheck.CheckState == CheckState.Checked)
                            {
                                SetPayerSelectionState(true, false);
                            }
                            else
                            {
                                SetPayerSelectionState(true, true);
                            }
                            payersSelector.SelectItems<PayerDTO, PayerEditorBinder>(payers.Select(x => x.Id));

                            return;
                        }
                        else
                        {
                            // None of the chosen bill types has linked payers, so the selection is
                            // reset and the payer selector is disabled.
                            payersSelector.ReloadSelection();
                            SetPayerSelectionState(false, false);
                            return;
                        }
                    }
                }

                // Reached when no bill types are selected, or when the bill type select-all is
                // checked or indeterminate; only the checked case selects every payer.
                if (billTypesSelector.selectAllCheck.CheckState == CheckState.Checked)
                {
                    var payers = servicePayer.GetAll();
                    if (payersSelector.selectAllCheck.CheckState == CheckState.Checked)
                    {
                        SetPayerSelectionState(true, false);
                    }
                    else
                    {
                        SetPayerSelectionState(true, true);
                    }
                    payersSelector.SelectItems<PayerDTO, PayerEditorBinder>(payers.Select(x => x.Id));

                    return;
                }
                else if (billTypesSelector.selectAllCheck.CheckState == CheckState.Unchecked)
                {
                    payersSelector.ReloadSelection();
                }

                SetPayerSelectionState(false, false);
            }
        }

        /// <summary>
        /// With invertSelectAll, SelectAll becomes the opposite of enabled: (true, true) enables
        /// the selector with SelectAll off, while (false, false) disables it with SelectAll off.
        /// </summary>
        private void SetPayerSelectionState(bool enabled, bool invertSelectAll = false)
        {
            // Stores the state that UpdateGroupStates reads when it decides whether payers stay
            // enabled.
            isInitializing = enabled;
            payersSelector.Enabled = enabled;
            payersSelector.ShowRequiredMark = enabled;
            if (invertSelectAll)
            {
                payersSelector.SelectAll = !enabled;
            }
            else
            {
                payersSelector.SelectAll = enabled;
            }
        }

        #region Event Firings
        private void HandleSelectAllChanged(object sender, EventArgs e)
        {
            UpdateGroupStates();
        }

        private void HandleSpecificPayersChanged(object sender, EventArgs e)
        {
            UpdateGroupStates();
        }

        private void HandleSpecificFeesChanged(object sender, EventArgs e)
        {
            UpdateGroupStates();
        }

        /// <summary>
        /// Bill types need the insurance box checked; payers also need isInitializing as last set
        /// by SetPayerSelectionState; clients and patients need any of the three bill-to boxes
        /// checked.
        /// </summary>
        private void UpdateGroupStates()
        {
            bool insuranceChecked = billToInsuranceCheck.CheckState == CheckState.Checked;
            bool anyBillToChecked = insuranceChecked
                || billToClientCheck.CheckState == CheckState.Checked
                || billToPatientCheck.CheckState == CheckState.Checked;

            billTypesSelector.Enabled = insuranceChecked;
            billTypesSelector.ShowRequiredMark = insuranceChecked;
            payersSelector.Enabled = insuranceChecked && isInitializing;
            payersSelector.ShowRequiredMark = insuranceChecked && isInitializing;
            clientsSelector.Enabled = anyBillToChecked;
            clientsSelector.ShowRequiredMark = anyBillToChecked;
            patientsSelector.Enabled = anyBillToChecked;
            patientsSelector.WarningVisible = anyBillToChecked;

            // The parent check states are recomputed from the child selectors only when the
            // command bar's permissions equal Delete.
            if (commandBar.Permissions == CommentPermissions.Delete)
            {
                SetCheckStatesFromChildren();
            }
        }

        private void HandleRefreshRequested(object sender, CollectionChangedEventArgs e)
        {
            RefreshPayerSelection();
        }

        private void HandleBillTypeChanged(object sender, EventArgs e)
        {
            // The grid can be edited once a charge is chosen in the combo box or a grid row is
            // already selected.
            percentEdit.Enabled = (chargeComboBox.SelectedIndex != -1) || percentEdit.SelectedRowId.HasValue;
        }

        /// <summary>
        /// Turning select-all on allows grayed states; each bill-to box that is not checked becomes
        /// indeterminate, and a checked box stays checked.
        /// </summary>
        private void HandleSelectAllOn(object sender, EventArgs e)
        {
            percentEdit.Enabled = chargeComboBox.SelectedItem != null;
            SetAllowGrayed(true);

            billToInsuranceCheck.CheckState = billToInsuranceCheck.Checked ?
                billToInsuranceCheck.CheckState : CheckState.Indeterminate;

            billToClientCheck.CheckState = billToClientCheck.Checked ?
                billToClientCheck.CheckState : CheckState.Indeterminate;

            billToPatientCheck.CheckState = billToPatientCheck.Checked ?
                billToPatientCheck.CheckState : CheckState.Indeterminate;

            SetCheckStatesFromChildren();
        }

        /// <summary>
        /// Turning select-all off reverses this: indeterminate boxes become unchecked and the
        /// others keep their state, since grayed states are no longer allowed.
        /// </summary>
        private void HandleSelectAllOff(object sender, EventArgs e)
        {
            percentEdit.Enabled = chargeComboBox.SelectedItem != null;

            SetAllowGrayed(false);

            billToInsuranceCheck.CheckState = billToInsuranceCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billToInsuranceCheck.CheckState;

            billToClientCheck.CheckState = billToClientCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billToClientCheck.CheckState;

            billToPatientCheck.CheckState = billToPatientCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billToPatientCheck.CheckState;

            ToggleIndeterminateStates();
        }

        /// <summary>
        /// Applies the same three-state setting to the three bill-to boxes and to the select-all
        /// boxes of all four selectors, so they switch modes together.
        /// </summary>
        private void SetAllowGrayed(bool allowed)
        {
            billToInsuranceCheck.Properties.AllowGrayed = allowed;
            billToClientCheck.Properties.AllowGrayed = allowed;
            billToPatientCheck.Properties.AllowGrayed = allowed;
            billTypesSelector.selectAllCheck.Properties.AllowGrayed = allowed;
            payersSelector.selectAllCheck.Properties.AllowGrayed = allowed;
            clientsSelector.selectAllCheck.Properties.AllowGrayed = allowed;
            patientsSelector.selectAllCheck.Properties.AllowGrayed = allowed;
        }
        #endregion
    }
}
