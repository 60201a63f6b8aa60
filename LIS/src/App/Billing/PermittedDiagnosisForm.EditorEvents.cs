/*
 * Part of the permitted-diagnosis form that moves data between its editor controls and a
 * BillingPermittedDiagnosis entity, resets and validates those controls, and keeps the bill type,
 * payer and client lists consistent. ResetForm and the bill-type events change the "select all"
 * check states, and LoadPayers then enables, filters or disables the payer list from the current
 * bill-type selection. ValidateForm reads the same lists, so the payer list is checked only while
 * LoadPayers has left it enabled. The current commandBar permission decides whether the "select
 * all" checks may be grayed and whether the gender combo falls back to "Undefined".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;

using MIVITIX.LIS.Environment;

using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;

using MIVITIX.Core.BusinessLogic.Utils;

using MIVITIX.Core.DataTransferObjects.Billing;

using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;

using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class PermittedDiagnosisForm : GridForm
    {
        /// <summary>
        /// Copies the values of the editor controls into the entity
        /// </summary>
        /// <param name="target">Entity to fill</param>
        /// <param name="isNew">Whether the entity is new</param>
        private void ApplyFormValues(BillingPermittedDiagnosis target, bool isNew)
        {
            target.Name = nameEdit.Text.Trim();         
            // Parses the shown combo text back into a Gender, so this expects an item to be
            // selected and its text to match a Gender value.
            target.Gender = EnumHelper.StringToValue<Gender>(diagnosisComboBox.SelectedItem.ToString());

            // With nothing chosen in the lookup, the entity keeps its existing CptCodeId instead
            // of being cleared.
            if (cptCodeLookup.SelectedRowId.HasValue)
            {
                target.CptCodeId = cptCodeLookup.SelectedRowId.Value;
            }
            target.Comments = commentsEdit.GetSelectionKey();

            target.InitYear = ageSelectTo.Years;
            target.InitMonth = ageSelectTo.Months;
            target.InitDay = ageSelectTo.Days;
            target.FinalYear = ageSelectFrom.Years;
            target.FinalMonth = ageSelectFrom.Months;
            target.FinalDay = ageSelectFrom.Days;

            // The SelectAll flags are stored on the entity itself, so "all" is kept as a single
            // flag rather than as a list of every id.
            target.AllBillTypes = billTypeList.SelectAll;
            target.AllPayers = payerList.SelectAll;
            target.AllClients = clientList.SelectAll;
        }


        /// <summary>
        /// Resets the editor controls for a new entity.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void ResetForm(object sender, EventArgs e)
        {
            nameEdit.ClearText();
            commentsEdit.ClearComments();
            cptCodeLookup.CancelEditing();
            // The string must match an item in the combo for the selection to take effect.
            diagnosisComboBox.SelectedItem = "Undefined";

            ageSelectTo.Clear();
            ageSelectFrom.Clear();

            quantityButton.SelectedAmount = 0;
            selectedCount = 0;

            diagnosisIds.Clear();

            billTypeList.ReloadSelection();
            payerList.ReloadSelection();
            clientList.ReloadSelection();

            // Only in Delete mode do the three "select all" checks start grayed (Indeterminate),
            // so a grayed state can be shown. In every other mode grayed is turned off and all
            // three start unchecked.
            if (commandBar.Permissions == CommentPermissions.Delete)
            {
                // AllowGrayed is enabled before the Indeterminate states are assigned below.
                SetTriStateAllowed(true);
                clientList.selectAllCheck.CheckState = CheckState.Indeterminate;
                billTypeList.selectAllCheck.CheckState = CheckState.Indeterminate;
                payerList.selectAllCheck.CheckState = CheckState.Indeterminate;
            }
            else
            {
                SetTriStateAllowed(false);
                clientList.SelectAll = false;
                billTypeList.SelectAll = false;
                payerList.SelectAll = false;
            }
            
            // Runs after the bill-type list has been reset, so the payer list is rebuilt from the
            // reset bill-type state.
            LoadPayers();
        }

        /// <summary>
        /// Sets whether the "select all" checks of the lists allow the grayed state
        /// </summary>
        /// <param name="allowGrayed"></param>
        private void SetTriStateAllowed(bool allowGrayed)
        {
            clientList.selectAllCheck.Properties.AllowGrayed = allowGrayed;
            billTypeList.selectAllCheck.Properties.AllowGrayed = allowGrayed;
            payerList.selectAllCheck.Properties.AllowGrayed = allowGrayed;

        }

        /// <summary>
        /// Validation method
        /// </summary>
        /// <param name="state">Validation state.</param>
        private void ValidateForm(ValidationState state)
        {
            // Each check adds its own field error and sets HasErrors without returning, so every
            // invalid field is marked in one pass.
            if (nameEdit.Text.Trim() == String.Empty)
            {
                SetFieldError(nameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (!cptCodeLookup.SelectedRowId.HasValue)
            {
                SetFieldError(cptCodeLookup, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            // A list passes when "select all" is set or at least one record is selected. The error
            // icon goes on the list's required label rather than on the list.
            if (!billTypeList.SelectAll)
            {
                if (!billTypeList.SelectedRecords.Any())
                {
                    SetFieldError(billTypeList.requiredLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }
            }
            // A disabled payer list is not validated at all. LoadPayers disables it when no bill
            // types are chosen or the chosen ones return no payers.
            if (payerList.Enabled)
            {
                if (!payerList.SelectAll)
                {
                    if (!payerList.SelectedRecords.Any())
                    {
                        SetFieldError(payerList.requiredLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        state.HasErrors = true;
                    }
                }
            }
            if (!clientList.SelectAll)
            {
                if (!clientList.SelectedRecords.Any())
                {
                    SetFieldError(clientList.requiredLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }
            }           
        }

        /// <summary>
        /// Loads the payers allowed by the selected bill types
        /// </summary>
        private void LoadPayers()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            {
                // A null SelectedIdsView becomes an empty list, which sends control to the later
                // branches.
                var idList = billTypeList.SelectedIdsView?.ToList() ?? new List<int>();
                var idHashSet = new HashSet<int>(idList);
                // Explicit bill types with "select all" unchecked: payers are narrowed to the
                // payers linked to those bill types.
                if (idHashSet.Count > 0 && billTypeList.selectAllCheck.CheckState == CheckState.Unchecked)
                {
                    var billList = service.GetBillTypesMultiplePayers(idHashSet);
                    if (billList.Any())
                    {
                        // Union of payer ids across every returned bill type, without duplicates;
                        // for example bill types with payers {1,2} and {2,4} give 1, 2, 4.
                        List<int> typeIds = billList.SelectMany(b => b.Payers).Select(p => p.Id).Distinct().ToList();

                        // In both cases the list is enabled. An already checked "select all" stays
                        // checked (SetPayerState(true) sets SelectAll true), otherwise
                        // SetPayerState(true, true) sets SelectAll to false.
                        if (payerList.selectAllCheck.CheckState == CheckState.Checked)
                        {
                            SetPayerState(true);
                        }
                        else
                        {
                            SetPayerState(true, true);
                        }

                        // Only payers whose Id is in typeIds stay visible in the payer list.
                        payerList.FilterItems<PayerDTO, PayerEditorBinder>((item) => typeIds.Contains(item.Id));
                    }
                    else
                    {
                        // No payers came back for the chosen bill types, so the payer selection is
                        // reloaded and the list disabled with SelectAll false.
                        payerList.ReloadSelection();
                        SetPayerState(false, false);
                    }
                }
                else if (billTypeList.selectAllCheck.CheckState == CheckState.Checked)
                {
                    if (payerList.selectAllCheck.CheckState == CheckState.Checked)
                    {
                        SetPayerState(true);
                    }
                    else
                    {
                        SetPayerState(true, true);
                    }

                    payerList.RefreshRecords();
                }
                else
                {
                    // Left here when "select all" is grayed, or unchecked with no bill type
                    // chosen. Only the unchecked case reloads the payer selection, and both
                    // disable the list.
                    if (billTypeList.selectAllCheck.CheckState == CheckState.Unchecked)
                    {
                        payerList.ReloadSelection();
                    }

                    SetPayerState(false, false);
                }
            }
            
        }

        /// <summary>
        /// Enables or disables the payer list and sets its "select all" state
        /// </summary>
        /// <param name="val">bool</param>
        /// <param name="valueCheck">bool</param>
        private void SetPayerState(bool val, bool valueCheck = false)
        {
            // The required mark follows Enabled, matching ValidateForm, which skips a disabled
            // payer list.
            payerList.Enabled = val;
            payerList.ShowRequiredMark = val;
            // Resulting SelectAll: (true, false) gives true, (true, true) gives false, and (false,
            // false) gives false.
            if (valueCheck)
            {
                payerList.SelectAll = !val;
            }
            else
            {
                payerList.SelectAll = val;
            }
        }

        /// <summary>
        /// Shows a dialog of this form for the given filter
        /// </summary>
        /// <param name="filter">Filter of the permitted diagnoses</param>
        private void ShowFilteredDialog(Expression<Func<BillingPermittedDiagnosis, bool>> filter)
        {
            // The splash covers the construction of the new form, which takes the filter, and is
            // closed before the modal dialog opens. The using block disposes the form once the
            // dialog returns.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(348449), false, false, ParentFormState.Locked);
            using (var form = new PermittedDiagnosisForm(filter))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        /// <summary>
        /// Shows or hides the edit adorners of the quantity button and the comments
        /// </summary>
        /// <param name="editing">Whether editing is active</param>
        private void SetEditMode(bool editing)
        {
            // Both adorners follow the same flag, so the quantity button's UI manager and the
            // comments adorner are always shown or hidden together.
            if (editing)
            {
                quantityButton.ShowUIManager(true);
                commentsEdit.SetAdornerVisible(true);
            }
            else
            {
                quantityButton.ShowUIManager(false);
                commentsEdit.SetAdornerVisible(false);
            }
        }

        private void OnEditStarted(object sender, EventArgs e)
        {
            SetEditMode(true);
        }

        private void OnEditEnded(object sender, EventArgs e)
        {
            SetEditMode(false);
        }

        private void OnBillTypeChecked(object sender, EventArgs e)
        {
            // Grayed must be allowed before SyncCheckStates can set any list to Indeterminate.
            SetTriStateAllowed(true);
            SyncCheckStates();
        }

        private void OnBillTypeUnchecked(object sender, EventArgs e)
        {
            // The reverse order: grayed checks are first turned into unchecked, and only then is
            // the grayed state disallowed.
            ToggleCheckStates();
            SetTriStateAllowed(false);
        }

        /// <summary>
        /// Sets an unchecked "select all" without selected items to the grayed state
        /// </summary>
        private void SyncCheckStates()
        {
            // An unchecked "select all" with no selected ids becomes Indeterminate. A checked one,
            // or an unchecked one with selections, keeps its state.
            billTypeList.selectAllCheck.CheckState =
                billTypeList.selectAllCheck.CheckState == CheckState.Unchecked && !billTypeList.SelectedIdsView.Any()
                    ? CheckState.Indeterminate
                    : billTypeList.selectAllCheck.CheckState;

            // The payer list is skipped while disabled, so its state set by SetPayerState is left
            // as it is.
            if (payerList.Enabled)
            {
                payerList.selectAllCheck.CheckState =
                    payerList.selectAllCheck.CheckState == CheckState.Unchecked && !payerList.SelectedIdsView.Any()
                        ? CheckState.Indeterminate
                        : payerList.selectAllCheck.CheckState;
            }

            clientList.selectAllCheck.CheckState =
                clientList.selectAllCheck.CheckState == CheckState.Unchecked && !clientList.SelectedIdsView.Any()
                    ? CheckState.Indeterminate
                    : clientList.selectAllCheck.CheckState;
        }

        /// <summary>
        /// Turns a grayed "select all" into unchecked
        /// </summary>
        private void ToggleCheckStates()
        {
            // Only Indeterminate changes, to Unchecked. Checked and Unchecked states are kept.
            billTypeList.selectAllCheck.CheckState = billTypeList.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : billTypeList.selectAllCheck.CheckState;
            payerList.selectAllCheck.CheckState = payerList.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : payerList.selectAllCheck.CheckState;
            clientList.selectAllCheck.CheckState = clientList.selectAllCheck.CheckState == CheckState.Indeterminate ? CheckState.Unchecked : clientList.selectAllCheck.CheckState;
        }

        private void OnPayersRefresh(object sender, EventArgs e)
        {
            LoadPayers();
        }

        /// <summary>
        /// Only modes other than Delete and Write reset the gender combo to "Undefined". In Delete
        /// and Write the current choice is kept.
        /// </summary>
        private void OnEditorModeChanged(object sender, ModeHolder e)
        {
            if (e.Mode != CommentPermissions.Delete)
            {
                if (e.Mode != CommentPermissions.Write)
                {
                    diagnosisComboBox.SelectedItem = "Undefined";
                }
            }
        }

        private void OnGenderLeave(object sender, EventArgs e)
        {
            if (commandBar.Permissions == CommentPermissions.Delete)
            {
                // An index of -1 means no item is selected when focus leaves the combo, so in
                // Delete mode it falls back to "Undefined". In other modes an empty selection is
                // left as is.
                if (diagnosisComboBox.SelectedIndex == -1)
                {
                    diagnosisComboBox.SelectedItem = "Undefined";
                }
            }
        }

        /// <summary>
        /// Dispose the managed resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed members, namely the designer components, the three services and queryState,
            // are released only on an explicit Dispose. The base class is disposed last in either
            // case.
            if (disposing)
            {
                components?.Dispose();

                ((IDisposable)permittedDiagnosisService)?.Dispose();
                ((IDisposable)cptCodeService)?.Dispose();
                ((IDisposable)modifierRuleService)?.Dispose();

                queryState?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
