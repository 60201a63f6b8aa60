/*
 * Drives the billing rule editor's dependent lists. It loads patient, test-panel and payer data
 * into their controls and keeps each list's enabled, required-mark and select-all state in step
 * with the bill-to check boxes. A change of bill type runs RefreshPayers, which narrows, refreshes
 * or disables the payer grid and stores the outcome in isInitialized. UpdateEnabledStates reads
 * that flag, so the payer grid stays disabled until RefreshPayers has enabled it. Choosing a panel
 * narrows the panel grid to that panel's tests, and the panel check box handlers switch every
 * bill-to and select-all box between two-state and three-state modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingGridSortBehavior : GridForm
    {
        #region Data loading

        private void LoadPatients()
        {
            // Stays empty when no rule is selected, so the patient list is then bound with no
            // preset ids.
            List<int> patientIds = new List<int>();

            if (SelectedId.HasValue)
            {
                // The patient ids come from the stored panel billing rule with the selected id.
                patientIds = GlobalConfiguration.Current.Services
                    .Get<IProviderService>()
                    .Create<PanelBillingRuleService>()
                    .GetById(SelectedId.Value)
                    .Patients
                    .ToList();
            }

            groupCheck.BindLoader<PatientDTO, PatientModel2, PatientForm>(patientIds, ResourceStrings.GetString2(18050), DelegateCache.Instance.ConfigureSortedPatients)
                .InitializeData<PatientDTO, PatientModel2>(ApplyPatientSort);
            groupCheck.ToggleCustomization();
        }

        private void LoadTests()
        {
            var items = testService.GetTestPanels();

            // The query builder captures the panel collection fetched above, so each query the
            // editor builds works from that same object.
            panelLookup.SetEntityType(typeof(TestDetailsForm)).BindList<TestBasicDTO>(editor => BuildTestBasicQuery(editor, items));
            panelLookup.ReloadData();
        }

        /// <summary>
        /// Loads the multiple payers.
        /// </summary>
        private void RefreshPayers()
        {
            BillTypeService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>();
            // This may be null; the null-conditional ToList and the empty-list fallback make a
            // missing selection count as an empty one.
            IEnumerable<int> billTypeIds = billTypeGrid.SelectedIdsView;
            List<int> billTypes = billTypeIds?.ToList();
            HashSet<int> billTypeIdsHashSet = new HashSet<int>(billTypes ?? new List<int>());

            if (billTypeIdsHashSet.Count > 0)
            {
                // Payers are narrowed only when bill types are picked one by one. With select-all
                // Checked or Indeterminate, a non-empty selection falls through to the checks
                // below.
                if (billTypeGrid.selectAllCheck.CheckState == CheckState.Unchecked)
                {
                    IQueryable<BillingBillType> multiplePayers = service.GetBillTypesMultiplePayers(billTypeIdsHashSet);

                    if (multiplePayers.Any())
                    {
                        // Takes the distinct payer ids across all multi-payer bill types; for
                        // example, payers {1,2} and {2,3} give [1,2,3].
                        List<int> multiplePayersType = multiplePayers.SelectMany(b => b.Payers).Select(p => p.Id).Distinct().ToList();

                        // Keeps the payer select-all as the user left it: (true,false) sets
                        // SelectAll true and (true,true) sets it false.
                        if (payerGrid.selectAllCheck.CheckState == CheckState.Checked)
                        {
                            SetPayerState(true, false);
                        }
                        else
                        {
                            SetPayerState(true, true);
                        }

                        payerGrid.FilterItems<PayerDTO, PayerEditorBinder>(e => multiplePayersType.Contains(e.Id));

                        return;
                    }

                    // No chosen bill type has multiple payers, so the payer selection is reset and
                    // the grid is disabled.
                    payerGrid.ReloadSelection();

                    SetPayerState(false, false);

                    return;
                }
            }

            // All bill types are selected, so payers are enabled and the full payer list is
            // refreshed rather than filtered.
            if (billTypeGrid.selectAllCheck.CheckState == CheckState.Checked)
            {
                if (payerGrid.selectAllCheck.CheckState == CheckState.Checked)
                {
                    SetPayerState(true, false);
                }
                else
                {
                    SetPayerState(true, true);
                }

                payerGrid.RefreshRecords();

                return;
            }

            // Reached with no selection, or with a selection and an Indeterminate select-all. Only
            // the Unchecked case reloads the payer selection; both cases end disabled.
            if (billTypeGrid.selectAllCheck.CheckState == CheckState.Unchecked)
            {
                payerGrid.ReloadSelection();
            }

            SetPayerState(false, false);
        }

        private void SetPayerState(bool enabled, bool invertSelectAll = false)
        {
            // UpdateEnabledStates requires this flag as well as bill-to-insurance before it
            // enables the payer grid.
            isInitialized = enabled;
            payerGrid.Enabled = enabled;
            payerGrid.ShowRequiredMark = enabled;
            // SelectAll follows enabled unless inverted, so (false,false) and (true,true) both
            // clear it.
            payerGrid.SelectAll = invertSelectAll ? !enabled : enabled;
        }

        private void LoadPanels(int? panelId)
        {
            CptCodeServiceHandle service = new CptCodeServiceHandle();
            // With no panel the test list is empty, and the grid is cleared and disabled below.
            List<TestItem> tests = panelId.HasValue ? GetPanelTests(panelId.Value) : new List<TestItem>();

            if (panelId.HasValue)
            {
                if (tests.Count > 0)
                {
                    panelGrid.Enabled = true;
                    panelGrid.ReloadSelection();
                    panelGrid.ShowRequiredMark = true;

                    // The selection is reloaded first, then the grid is limited to the ids of this
                    // panel's tests.
                    List<int> testIds = tests.Select(SelectId).ToList();

                    panelGrid.FilterItems<TestItem, TestDetailsForm>(e => testIds.Contains(e.Id));
                }
                else
                {
                    // A panel with no tests disables the grid in the same way as having no panel
                    // at all.
                    panelGrid.ReloadSelection();
                    panelGrid.Enabled = false;
                    panelGrid.ShowRequiredMark = false;
                }
            }
            else
            {
                panelGrid.ReloadSelection();
                panelGrid.Enabled = false;
                panelGrid.ShowRequiredMark = false;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// All three check handlers recompute every dependent list's state from the bill-to boxes.
        /// </summary>
        private void OnPanelCheckChanged(object sender, EventArgs e) => UpdateEnabledStates();

        private void OnTestCheckChanged(object sender, EventArgs e) => UpdateEnabledStates();

        private void OnPayerCheckChanged(object sender, EventArgs e) => UpdateEnabledStates();

        private void UpdateEnabledStates()
        {
            // Only a fully Checked state counts, so bill-to boxes left Indeterminate by the panel
            // check handler keep the dependent lists disabled.
            bool billToInsurance = billToInsuranceCheck.CheckState == CheckState.Checked;
            bool anyBillTo = billToInsurance
                             || billToClientCheck.CheckState == CheckState.Checked
                             || billToPatientCheck.CheckState == CheckState.Checked;

            billTypeGrid.Enabled = billToInsurance;
            billTypeGrid.ShowRequiredMark = billToInsurance;

            // The payer grid also needs isInitialized, which RefreshPayers sets.
            payerGrid.Enabled = billToInsurance && isInitialized;
            payerGrid.ShowRequiredMark = billToInsurance && isInitialized;

            clientList.Enabled = anyBillTo;
            clientList.ShowRequiredMark = anyBillTo;

            // The group list shows a warning instead of a required mark.
            groupCheck.Enabled = anyBillTo;
            groupCheck.WarningVisible = anyBillTo;
        }

        private void OnBillTypeChanged(object sender, EventArgs e) => RefreshPayers();

        private void OnPanelSelected(object sender, OriginHolder e)
        {
            // Selection events whose origin is Completed are ignored and leave the panel grid
            // unchanged.
            if (e.Origin == BatchStatus.Completed)
            {
                return;
            }

            // LoadPanels may override this, disabling the grid again when the chosen panel has no
            // tests.
            panelGrid.Enabled = panelLookup.SelectedRowId.HasValue;

            LoadPanels(panelLookup.SelectedRowId);
        }

        private void OnPanelCheckBoxChecked(object sender, EventArgs e)
        {
            // Grayed mode is allowed before the assignments below set Indeterminate.
            SetAllowGrayed(true);

            // Only boxes whose Checked is false become Indeterminate; the others keep their state.
            billToInsuranceCheck.CheckState = billToInsuranceCheck.Checked ? billToInsuranceCheck.CheckState : CheckState.Indeterminate;
            billToClientCheck.CheckState = billToClientCheck.Checked ? billToClientCheck.CheckState : CheckState.Indeterminate;
            billToPatientCheck.CheckState = billToPatientCheck.Checked ? billToPatientCheck.CheckState : CheckState.Indeterminate;

            // Marks empty list selections as Indeterminate in the same way the bill-to boxes were
            // marked.
            SyncCheckStates();
        }

        private void OnPanelCheckBoxUnchecked(object sender, EventArgs e)
        {
            SetAllowGrayed(false);

            // Turns each Indeterminate bill-to box back to Unchecked and leaves Checked boxes as
            // they are.
            billToInsuranceCheck.CheckState = billToInsuranceCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billToInsuranceCheck.CheckState;
            billToClientCheck.CheckState = billToClientCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billToClientCheck.CheckState;
            billToPatientCheck.CheckState = billToPatientCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billToPatientCheck.CheckState;

            SyncCheckStates2();
        }

        #endregion

        #region Support methods

        /// <summary>
        /// Three-state mode is switched together on the three bill-to boxes and on the select-all
        /// box of all four lists.
        /// </summary>
        private void SetAllowGrayed(bool allowGrayed)
        {
            billToInsuranceCheck.Properties.AllowGrayed = allowGrayed;
            billToClientCheck.Properties.AllowGrayed = allowGrayed;
            billToPatientCheck.Properties.AllowGrayed = allowGrayed;
            billTypeGrid.selectAllCheck.Properties.AllowGrayed = allowGrayed;
            payerGrid.selectAllCheck.Properties.AllowGrayed = allowGrayed;
            clientList.selectAllCheck.Properties.AllowGrayed = allowGrayed;
            groupCheck.selectAllCheck.Properties.AllowGrayed = allowGrayed;
        }

        private void SyncCheckStates()
        {
            // An enabled list whose select-all is Unchecked and whose selection is empty shows
            // Indeterminate. Disabled lists and all other states are left unchanged.
            billTypeGrid.selectAllCheck.CheckState = billTypeGrid.Enabled && billTypeGrid.selectAllCheck.CheckState == CheckState.Unchecked &&
                                                     billTypeGrid.SelectedIdsView.Count() == 0
                ? CheckState.Indeterminate
                : billTypeGrid.selectAllCheck.CheckState;

            payerGrid.selectAllCheck.CheckState = payerGrid.Enabled && payerGrid.selectAllCheck.CheckState == CheckState.Unchecked &&
                                                  payerGrid.SelectedIdsView.Count() == 0
                ? CheckState.Indeterminate
                : payerGrid.selectAllCheck.CheckState;

            clientList.selectAllCheck.CheckState = clientList.Enabled && clientList.selectAllCheck.CheckState == CheckState.Unchecked &&
                                                   clientList.SelectedIdsView.Count() == 0
                ? CheckState.Indeterminate
                : clientList.selectAllCheck.CheckState;

            // The group list is tested on CheckedIds instead of SelectedIdsView.
            groupCheck.selectAllCheck.CheckState = groupCheck.Enabled && groupCheck.selectAllCheck.CheckState == CheckState.Unchecked &&
                                                   groupCheck.CheckedIds.Count() == 0
                ? CheckState.Indeterminate
                : groupCheck.selectAllCheck.CheckState;
        }

        #endregion
    }
}
