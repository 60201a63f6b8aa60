using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingGridFilters : EntityEditForm
    {
        /// <summary>
        /// Binds the patient list of the rule; a saved rule preselects its patients.
        /// </summary>
        private void LoadPatients()
        {
            List<int> patientIds = new List<int>();
            if (RowLimit.HasValue)
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PriceRuleService>())
                {
                    patientIds = service.GetById(RowLimit.Value).Patients.ToList();
                }
            }

            organismLookup.BindLoader<PatientDTO, PatientModel2, PatientForm>(patientIds, ResourceStrings.GetString2(18050), DelegateCache.Instance.SortPatientGrid)
                .InitializeData<PatientDTO, PatientModel2>(binder => binder
                    .AddColumn(p => p.Code, null, null, null, null)
                    .AddColumn(p => p.Name, null, null, null, null));
            organismLookup.ToggleCustomization();
        }

        // Each loader points the chargeTarget lookup at the edit form and list of one charge type,
        // then reloads it; ApplyChargeSelection picks the loader from the chosen charge.
        private void LoadTests()
        {
            chargeTarget.SetEntityType(typeof(TestDetailsForm)).BindList<TestWithoutRelationsDTO>(ApplyTestGridFilter);
            chargeTarget.ReloadData();
        }

        private void LoadAdditionalFees()
        {
            chargeTarget.SetEntityType(typeof(AdditionalFeeForm)).BindList<AditionalFeeDTO>(ApplyAdditionalFeeGridFilter);
            chargeTarget.ReloadData();
        }

        private void LoadProcedures()
        {
            chargeTarget.SetEntityType(typeof(ProcedureForm)).BindList<ProcedureDTO>(SortProcedures);
            chargeTarget.ReloadData();
        }

        private void LoadTravelFees()
        {
            chargeTarget.SetEntityType(typeof(TravelFeeForm)).BindList<TravelFeeDTO>(new TravelFeeFilter { TravelFees = travelFeeService.GetAll() }.ConfigureLookup);
            chargeTarget.ReloadData();
        }

        private void LoadOrganisms()
        {
            chargeTarget.SetEntityType(typeof(OrganismEditForm)).BindList<OrganismDTO>(SortOrganisms);
            chargeTarget.ReloadData();
        }

        private void LoadSensitivities()
        {
            chargeTarget.SetEntityType(typeof(SensitivityEditForm)).BindList<SensitivityDTO>(SortSensitivities);
            chargeTarget.ReloadData();
        }

        /// <summary>
        /// Bill types and payers apply only to insurance billing; clients and patients to any
        /// billing target. Payers also need the last payer refresh to have enabled them.
        /// </summary>
        private void UpdateEnabledStates()
        {
            bool billToInsurance = allPayersCheck.CheckState == CheckState.Checked;
            bool anyBillTo = billToInsurance
                             || billToClientCheck.CheckState == CheckState.Checked
                             || billToPatientCheck.CheckState == CheckState.Checked;

            billTypeSelector.Enabled = billToInsurance;
            billTypeSelector.ShowRequiredMark = billToInsurance;

            billTypeGroup.Enabled = billToInsurance && isFormReady;
            billTypeGroup.ShowRequiredMark = billToInsurance && isFormReady;

            clientSelector.Enabled = anyBillTo;
            clientSelector.WarningVisible = anyBillTo;

            organismLookup.Enabled = anyBillTo;
            organismLookup.WarningVisible = anyBillTo;
        }

        /// <summary>
        /// Narrows the payer list to the payers of the chosen bill types when those have several
        /// payers; otherwise the payer list is cleared and locked, unless all bill types are chosen.
        /// </summary>
        private void LoadPayers()
        {
            using (BillTypeService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            {
                HashSet<int> billTypeIds = new HashSet<int>(billTypeSelector.SelectedIdsView?.ToList() ?? new List<int>());

                if (billTypeIds.Count > 0 && billTypeSelector.selectAllCheck.CheckState == CheckState.Unchecked)
                {
                    var multiplePayers = service.GetBillTypesMultiplePayers(billTypeIds);
                    if (multiplePayers.Any())
                    {
                        List<int> payerIds = multiplePayers.SelectMany(b => b.Payers).Select(p => p.Id).Distinct().ToList();
                        SetPayerState(true, billTypeGroup.selectAllCheck.CheckState != CheckState.Checked);
                        billTypeGroup.FilterItems<PayerDTO, PayerEditorBinder>(e => payerIds.Contains(e.Id));
                        return;
                    }

                    billTypeGroup.ReloadSelection();
                    SetPayerState(false, false);
                    return;
                }

                if (billTypeSelector.selectAllCheck.CheckState == CheckState.Checked)
                {
                    SetPayerState(true, billTypeGroup.selectAllCheck.CheckState != CheckState.Checked);
                    billTypeGroup.RefreshRecords();
                    return;
                }

                if (billTypeSelector.selectAllCheck.CheckState == CheckState.Unchecked)
                {
                    billTypeGroup.ReloadSelection();
                }

                SetPayerState(false, false);
            }
        }

        /// <summary>
        /// isFormReady records whether the bill-type choice enabled the payers, so ticking
        /// insurance billing cannot enable a payer list that LoadPayers locked. With
        /// invertSelectAll, SelectAll takes the opposite of enabled.
        /// </summary>
        private void SetPayerState(bool enabled, bool invertSelectAll = false)
        {
            isFormReady = enabled;
            billTypeGroup.Enabled = enabled;
            billTypeGroup.ShowRequiredMark = enabled;
            billTypeGroup.SelectAll = invertSelectAll ? !enabled : enabled;
        }

        private void SetAllowGrayed(bool allowGrayed)
        {
            allPayersCheck.Properties.AllowGrayed = allowGrayed;
            billToClientCheck.Properties.AllowGrayed = allowGrayed;
            billToPatientCheck.Properties.AllowGrayed = allowGrayed;
            billTypeSelector.selectAllCheck.Properties.AllowGrayed = allowGrayed;
            billTypeGroup.selectAllCheck.Properties.AllowGrayed = allowGrayed;
            clientSelector.selectAllCheck.Properties.AllowGrayed = allowGrayed;
            organismLookup.selectAllCheck.Properties.AllowGrayed = allowGrayed;
        }

        /// <summary>
        /// A select-all box is grayed only when its list is enabled, the box is unchecked and
        /// nothing is selected; every other state is left unchanged.
        /// </summary>
        private void PropagateIndeterminateState()
        {
            billTypeSelector.selectAllCheck.CheckState = billTypeSelector.Enabled && billTypeSelector.selectAllCheck.CheckState == CheckState.Unchecked && !billTypeSelector.SelectedIdsView.Any()
                ? CheckState.Indeterminate
                : billTypeSelector.selectAllCheck.CheckState;
            billTypeGroup.selectAllCheck.CheckState = billTypeGroup.Enabled && billTypeGroup.selectAllCheck.CheckState == CheckState.Unchecked && !billTypeGroup.SelectedIdsView.Any()
                ? CheckState.Indeterminate
                : billTypeGroup.selectAllCheck.CheckState;
            clientSelector.selectAllCheck.CheckState = clientSelector.Enabled && clientSelector.selectAllCheck.CheckState == CheckState.Unchecked && !clientSelector.CheckedIds.Any()
                ? CheckState.Indeterminate
                : clientSelector.selectAllCheck.CheckState;
            organismLookup.selectAllCheck.CheckState = organismLookup.Enabled && organismLookup.selectAllCheck.CheckState == CheckState.Unchecked && !organismLookup.CheckedIds.Any()
                ? CheckState.Indeterminate
                : organismLookup.selectAllCheck.CheckState;
        }

        /// <summary>
        /// Turns every grayed select-all box back to unchecked.
        /// </summary>
        private void ResetCheckStates()
        {
            billTypeSelector.selectAllCheck.CheckState = billTypeSelector.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billTypeSelector.selectAllCheck.CheckState;
            billTypeGroup.selectAllCheck.CheckState = billTypeGroup.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billTypeGroup.selectAllCheck.CheckState;
            clientSelector.selectAllCheck.CheckState = clientSelector.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : clientSelector.selectAllCheck.CheckState;
            organismLookup.selectAllCheck.CheckState = organismLookup.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : organismLookup.selectAllCheck.CheckState;
        }
    }
}
