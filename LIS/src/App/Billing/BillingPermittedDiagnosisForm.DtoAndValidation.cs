/*
 * Moves a permitted-diagnosis record between a details DTO and the form's editors, checks the
 * required selections, and keeps the payer filter in line with the chosen bill types. LoadFromDto
 * fills the controls and then calls LoadPayersForBillTypes, which can enable, disable or narrow
 * the payer filter. ValidateForm flags every empty required field on the shared ValidationState.
 * SaveToDto writes the controls back, storing an empty id list wherever an "all" flag covers the
 * choice. The remaining helpers switch the three select-all checkboxes between checked, unchecked
 * and indeterminate and update the payer filter's enabled and required state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.LIS.Environment;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace App.Billing
{
    internal partial class BillingPermittedDiagnosisForm : EntityEditForm
    {
        /// <summary>
        /// Displays the data in the form.
        /// </summary>
        /// <param name="data">The data.</param>
        private void LoadFromDto(BillingPermittedDiagnosisDetailsDTO data)
        {
            diagnosisFilter.Text = data.Name;
            // Gender is shown as the string from EnumHelper.ValueToString; SaveToDto parses it
            // back with StringToValue, so the combo items must use that same text.
            diagnosisComboBox.SelectedItem = EnumHelper.ValueToString(data.Gender, true);

            cptCodeEditor.SelectedRowId = data.CptCodeId;
            codeLookup.AddComment(data.Comments);

            allBillTypesFilter.SelectAll = data.AllBillTypes;
            // Specific bill type ids are applied only when the "all" flag is off.
            if (!data.AllBillTypes)
            {
                IEnumerable<int> billTypeIdsSelected = data.BillTypes.Select(id => id);
                allBillTypesFilter.SetSelectedIds(billTypeIdsSelected);
            }

            allPayersFilter.SelectAll = data.AllPayers;
            // A record that neither covers all payers nor lists any payer opens with the payer
            // filter disabled, and ValidateForm then skips the payer check.
            allPayersFilter.Enabled = data.AllPayers || data.Payers.Any();

            if (!data.AllPayers)
            {
                if (data.Payers.Any())
                {
                    var payerIdsSelected = data.Payers.Select(id => id);
                    allPayersFilter.SetSelectedIds(payerIdsSelected);
                }
            }

            // Runs after bill types and payers are set, because it reads the selected bill types
            // and may override the payer Enabled and SelectAll values set above.
            LoadPayersForBillTypes();

            allClientsFilter.IsChecked = data.AllClients;
            if (!data.AllClients)
            {
                var clientIdsSelected = data.Clients.Select(id => id);
                allClientsFilter.SyncSelection(clientIdsSelected);
            }

            // Checks the diagnosis codes linked to the record by their BillingDiagnosisId.
            codeList.SyncSelection(data.Diagnosis.Select(i => i.BillingDiagnosisId));
        }

        /// <summary>
        /// Validates the data form.
        /// </summary>
        /// <param name="data">The data.</param>
        private void ValidateForm(ValidationState data)
        {
            // Trim makes a name of only spaces count as empty.
            if (diagnosisFilter.Text.Trim() == "")
            {
                SetFieldError(diagnosisFilter, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                data.HasErrors = true;
            }

            // Each check is independent, so all missing fields get an error icon in one pass;
            // HasErrors is only ever set to true here.
            if (!cptCodeEditor.SelectedRowId.HasValue)
            {
                SetFieldError(cptCodeEditor, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                data.HasErrors = true;
            }

            if (!allBillTypesFilter.SelectAll)
            {
                if (!allBillTypesFilter.SelectedRecords.Any())
                {
                    SetFieldError(allBillTypesFilter.requiredLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    data.HasErrors = true;
                }
            }

            // A disabled payer filter means the chosen bill types give no payer choice, so payers
            // are not required then.
            if (allPayersFilter.Enabled)
            {
                if (!allPayersFilter.SelectAll)
                {
                    if (!allPayersFilter.SelectedRecords.Any())
                    {
                        SetFieldError(allPayersFilter.requiredLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        data.HasErrors = true;
                    }
                }
            }

            if (!allClientsFilter.IsChecked)
            {
                if (!allClientsFilter.SelectedItems.Any())
                {
                    SetFieldError(allClientsFilter.warningLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    data.HasErrors = true;
                }
            }

            if (!codeList.CheckedIds.Any())
            {
                SetFieldError(codeList.warningLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                data.HasErrors = true;
            }

        }

        /// <summary>
        /// Optionals the values for data form.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        private void SaveToDto(BillingPermittedDiagnosisDetailsDTO data, bool isNew)
        {

            data.Name = diagnosisFilter.Text.Trim();
            data.Gender = EnumHelper.StringToValue<Gender>(diagnosisComboBox.SelectedItem.ToString());
            // If no CPT code is selected the DTO keeps its previous CptCodeId; ValidateForm
            // requires a selection before saving.
            if (cptCodeEditor.SelectedRowId.HasValue)
            {
                data.CptCodeId = cptCodeEditor.SelectedRowId.Value;
            }
            data.Comments = codeLookup.GetSelectionKey();

            data.BillTypes = !allBillTypesFilter.SelectAll
                ? allBillTypesFilter.SelectedIdsView.Select(io => io).ToList()
                : new List<int>();

            // Payers are saved as an empty list either when all payers are chosen or when none are
            // selected, so a disabled filter with no selection saves no payers while AllPayers
            // stays false.
            data.Payers = allPayersFilter.SelectAll || !allPayersFilter.SelectedIdsView.Any()
                ? new List<int>()
                : allPayersFilter.SelectedIdsView.Select(io => io).ToList();

            data.Clients = !allClientsFilter.IsChecked ? allClientsFilter.CheckedIds.Select(io => io).ToList() : new List<int>();

            // The flags are written independently of the lists, so a true flag with an empty list
            // means "all".
            data.AllBillTypes = allBillTypesFilter.SelectAll;
            data.AllPayers = allPayersFilter.SelectAll;
            data.AllClients = allClientsFilter.IsChecked;

            // ToList snapshots the checked ids, but the Select projection is evaluated anew each
            // time Diagnosis is enumerated.
            data.Diagnosis = codeList.CheckedIds.ToList().Select(id => new M2MBillingPermittedDiagnosisBillingDiagnosisDTO
            {
                BillingDiagnosisId = id
            });

        }

        private void ShowFilteredDiagnosisDialog(Expression<Func<BillingPermittedDiagnosis, bool>> expression)
        {
            // The splash covers construction of the dialog, which receives the filter expression,
            // and is closed before the dialog is shown modally and disposed.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(348449), false, false, ParentFormState.Locked);
            using (var form = new PermittedDiagnosisForm(expression))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }


        /// <summary>
        /// Chooses among three cases by the bill type select-all state: specific bill types picked,
        /// all bill types, or neither. With specific bill types, the service is asked which of them
        /// have multiple payers; if any do, the payer filter is enabled and limited to their
        /// payers, otherwise it is reloaded and disabled. With all bill types, payers are enabled
        /// over the full list. In the remaining case payers are disabled, and their selection is
        /// reloaded only when the box is plainly unchecked.
        /// </summary>
        private void LoadPayersForBillTypes()
        {

            using (var billTypeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            {
                // A null SelectedIdsView is treated as no bill types selected.
                var billTypes = allBillTypesFilter.SelectedIdsView?.ToList() ?? new List<int>();

                // The set removes duplicate ids before the service call.
                var billType = new HashSet<int>(billTypes);
                if (billType.Count > 0 && allBillTypesFilter.selectAllCheck.CheckState == CheckState.Unchecked)
                {

                    var billTypesMultiplePayers = billTypeService.GetBillTypesMultiplePayers(billType);

                    if (billTypesMultiplePayers.Any())
                    {

                        // Example: bill types with payers {3, 5} and {5, 7} give payerIds [3, 5,
                        // 7].
                        List<int> payerIds = billTypesMultiplePayers.SelectMany(s => s.Payers).Select(io => io.Id).Distinct().ToList();


                        // A payer box already checked keeps SelectAll true; otherwise reset mode
                        // turns SelectAll off so the user must pick payers.
                        if (allPayersFilter.selectAllCheck.CheckState == CheckState.Checked)
                        {
                            SetPayerState(true);
                        }
                        else
                        {
                            SetPayerState(true, true);
                        }

                        // Only payers returned for the selected bill types stay visible in the
                        // payer filter.
                        allPayersFilter.FilterItems<PayerDTO, PayerEditorBinder>(x => payerIds.Contains(x.Id));


                    }
                    else
                    {
                        allPayersFilter.ReloadSelection();
                        SetPayerState(false);
                    }

                }
                else if (allBillTypesFilter.selectAllCheck.CheckState == CheckState.Checked)
                {
                    if (allPayersFilter.selectAllCheck.CheckState == CheckState.Checked)
                    {
                        SetPayerState(true);
                    }
                    else
                    {
                        SetPayerState(true, true);
                    }
                    allPayersFilter.RefreshRecords();

                }
                else
                {
                    if (allBillTypesFilter.selectAllCheck.CheckState == CheckState.Unchecked)
                    {
                        allPayersFilter.ReloadSelection();
                    }

                    SetPayerState(false);
                }
            }
        }

        /// <summary>
        /// Sets the required mark together with Enabled. Without reset SelectAll equals enable, so
        /// disabling also clears "all payers"; with reset it is the opposite, so enabling leaves
        /// SelectAll off.
        /// </summary>
        private void SetPayerState(bool enable, bool reset = false)
        {
            allPayersFilter.Enabled = enable;
            allPayersFilter.ShowRequiredMark = enable;
            if (reset)
            {
                allPayersFilter.SelectAll = !enable;
            }
            else
            {
                allPayersFilter.SelectAll = enable;
            }
        }

        private void SetCommentsEnabled(bool enabled)
        {
            // The comments lookup shows its adorner only while comments are enabled.
            if (enabled)
            {
                codeLookup.SetAdornerVisible(true);
            }
            else
            {
                codeLookup.SetAdornerVisible(false);
            }
        }

        void SetTriStateAllowed(bool allSelected)
        {
            // AllowGrayed lets the three select-all boxes hold the Indeterminate state that
            // SyncCheckStates assigns.
            allClientsFilter.selectAllCheck.Properties.AllowGrayed = allSelected;
            allBillTypesFilter.selectAllCheck.Properties.AllowGrayed = allSelected;
            allPayersFilter.selectAllCheck.Properties.AllowGrayed = allSelected;

        }

        private void SyncCheckStates()
        {

            // A box that is not checked and has no selected ids becomes Indeterminate; a checked
            // box, or one with any selection, keeps its state. Example: unchecked with bill types
            // {2} stays unchecked, unchecked with none turns Indeterminate.
            allBillTypesFilter.selectAllCheck.CheckState = allBillTypesFilter.selectAllCheck.CheckState == CheckState.Checked || allBillTypesFilter.SelectedIdsView.Any() ? allBillTypesFilter.selectAllCheck.CheckState : CheckState.Indeterminate;

            // The payer box is left alone while the payer filter is disabled.
            if (allPayersFilter.Enabled)
            {
                allPayersFilter.selectAllCheck.CheckState = allPayersFilter.selectAllCheck.CheckState == CheckState.Checked || allPayersFilter.SelectedIdsView.Any() ? allPayersFilter.selectAllCheck.CheckState : CheckState.Indeterminate;
            }

            allClientsFilter.selectAllCheck.CheckState = allClientsFilter.selectAllCheck.CheckState == CheckState.Checked || allClientsFilter.CheckedIds.Any() ? allClientsFilter.selectAllCheck.CheckState : CheckState.Indeterminate;

        }

        private void ToggleCheckStates()
        {
            // Reverses SyncCheckStates by turning each Indeterminate box back to Unchecked and
            // leaving checked or unchecked boxes as they are.
            allBillTypesFilter.selectAllCheck.CheckState = allBillTypesFilter.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : allBillTypesFilter.selectAllCheck.CheckState;
            allPayersFilter.selectAllCheck.CheckState = allPayersFilter.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : allPayersFilter.selectAllCheck.CheckState;
            allClientsFilter.selectAllCheck.CheckState = allClientsFilter.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : allClientsFilter.selectAllCheck.CheckState;
        }

        private void HandleModeChanged(object sender, SelectedRowsEventArgs e)
        {
            var selectedCount = grid.SelectedRowCount;
            // The column filter is applied with true only when exactly one grid row is selected;
            // zero or several rows pass false.
            grid.ApplyColumnFilter(selectedCount == 1, new[] { "AllowPayerSelection", "Bill Type have Any Payer only one can be selected" });
        }

    }
}
