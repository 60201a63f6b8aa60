/*
 * Moves a permitted-diagnosis record between its DTO and the edit form's controls, and checks the
 * required fields before submit. PopulateView loads the DTO into the name box, gender, code
 * lookup, comments and the bill type, payer and client filters, then calls RefreshPayers so the
 * payer list follows the bill type choice. FillDto reverses this and writes an empty id list
 * wherever a filter's select-all is on. ValidateRequiredFields marks each missing field and skips
 * the payer filter while it is disabled. SyncParentCheckStates turns an unchecked select-all box
 * with nothing selected into indeterminate, and NormalizeCheckStates turns indeterminate back to
 * unchecked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.ViewModels.Rules;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;

namespace App.Billing
{
    internal partial class AgeSelectionForm : EntityEditForm
    {
        /// <summary>
        /// Assigns the values of the BillingPermittedDiagnosisDetailsDTO object to the form fields
        /// </summary>
        /// <param name="entity">The permitted diagnosis details.</param>
        private void PopulateView(BillingPermittedDiagnosisDetailsDTO entity)
        {
            this.gridDataSource.Text = entity.Name;
            this.genderComboBox.SelectedItem = entity.Gender.ValueToString(true);
            this.cptCodeLookup.SelectedRowId = entity.CptCodeId;
            this.commentButtons.AddComment(entity.Comments);
            this.billTypeFilter.SelectAll = entity.AllBillTypes;
            // Stored bill type ids reach the filter only when select-all is off, so with
            // AllBillTypes true the BillTypes list is ignored.
            if (!entity.AllBillTypes)
            {
                var ids = entity.BillTypes.Select(x => x);

                this.billTypeFilter.SetSelectedIds(ids);
            }
            this.payerFilter.SelectAll = entity.AllPayers;
            // The payer filter starts disabled when the record has neither all payers nor any
            // specific payer.
            this.payerFilter.Enabled = entity.AllPayers || entity.Payers.Any();
            if (!entity.AllPayers)
            {
                if (entity.Payers.Any())
                {
                    var ids = entity.Payers.Select(x => x);

                    this.payerFilter.SetSelectedIds(ids);
                }
            }
            // This must run after the bill type and payer filters are set, because it reads both.
            // It may override the Enabled and SelectAll values set above.
            RefreshPayers();
            this.clientFilter.IsChecked = entity.AllClients;
            if (!entity.AllClients)
            {
                var ids = entity.Clients.Select(x => x);

                this.clientFilter.SyncSelection(ids);
            }
            // FillDto rebuilds Diagnosis from this list, whose values come out in order of the
            // link record Id.
            this.diagnosisIds = entity.Diagnosis.OrderBy(x => x.Id).Select(x => x.CptCodeDiagnosisId).ToList();
            // The amount is the count of primary entries. For example, three diagnosis links with
            // one marked primary give 1.
            quantityButton.SelectedAmount = entity.Diagnosis.Where(x => x.IsPrimaryDiagnosis).Count();
        }

        /// <summary>
        /// Assigns the form fields to the BillingPermittedDiagnosisDetailsDTO object
        /// </summary>
        /// <param name="entity">The permitted diagnosis details.</param>
        /// <param name="isNewEntity">flag that indicates if entity is new.</param>
        private void FillDto(BillingPermittedDiagnosisDetailsDTO entity, bool isNewEntity)
        {
            entity.Name = this.gridDataSource.Text.Trim();
            // This reverses the ValueToString call in PopulateView. A null SelectedItem would
            // throw here.
            entity.Gender = EnumHelper.StringToValue<Gender>(this.genderComboBox.SelectedItem.ToString());

            // With no selection CptCodeId keeps its old value, and ValidateRequiredFields reports
            // the empty lookup.
            if (this.cptCodeLookup.SelectedRowId != null)
            {
                entity.CptCodeId = this.cptCodeLookup.SelectedRowId.Value;
            }

            entity.Comments = this.commentButtons.GetSelectionKey();
            // Under select-all each list is stored empty and the matching All flag carries the
            // meaning. Payers are also stored empty when none are selected.
            entity.BillTypes = !this.billTypeFilter.SelectAll ? this.billTypeFilter.SelectedIdsView.ToList() : new List<int>();
            entity.Payers = this.payerFilter.SelectAll || !this.payerFilter.SelectedIdsView.Any() ? new List<int>() : this.payerFilter.SelectedIdsView.ToList();
            entity.Clients = !this.clientFilter.IsChecked ? this.clientFilter.CheckedIds.ToList() : new List<int>();
            entity.AllBillTypes = this.billTypeFilter.SelectAll;
            entity.AllPayers = this.payerFilter.SelectAll;
            entity.AllClients = this.clientFilter.IsChecked;
            // Select is deferred, so the DTOs are built only when Diagnosis is enumerated, and
            // they read diagnosisIds at that time.
            entity.Diagnosis = this.diagnosisIds.Select(x => new M2MBillingPermittedDiagnosisBillingDiagnosisDTO { Id = x });
        }

        /// <summary>
        /// Sets the indeterminate pairs.
        /// </summary>
        /// <param name="isEnabled">Indicates if the flag is enabled.</param>
        private void SetAllowGrayed(bool isEnabled)
        {
            // Allowing grayed lets the select-all boxes hold the Indeterminate state that
            // SyncParentCheckStates sets.
            this.clientFilter.selectAllCheck.Properties.AllowGrayed = isEnabled;
            this.billTypeFilter.selectAllCheck.Properties.AllowGrayed = isEnabled;
            this.payerFilter.selectAllCheck.Properties.AllowGrayed = isEnabled;
        }

        /// <summary>
        /// Customs the validations of the section.
        /// </summary>
        /// <param name="validationEventArgs">The validation state.</param>
        private void ValidateRequiredFields(ValidationState validationEventArgs)
        {
            // Each check runs on its own, so one pass marks every missing field. HasErrors is only
            // ever set to true here and is never cleared.
            if (this.gridDataSource.Text.Trim() == "")
            {
                SetFieldError(this.gridDataSource, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationEventArgs.HasErrors = true;
            }

            if (!this.cptCodeLookup.SelectedRowId.HasValue)
            {
                SetFieldError(this.cptCodeLookup, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationEventArgs.HasErrors = true;
            }

            // A bill type selection is required only when select-all is off.
            if (!this.billTypeFilter.SelectAll)
            {
                if (!this.billTypeFilter.SelectedRecords.Any())
                {
                    SetFieldError(this.billTypeFilter.requiredLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    validationEventArgs.HasErrors = true;
                }
            }

            // A disabled payer filter is not validated, for example after RefreshPayers found no
            // bill types to restrict by.
            if (this.payerFilter.Enabled)
            {
                if (!this.payerFilter.SelectAll)
                {
                    if (!this.payerFilter.SelectedRecords.Any())
                    {
                        SetFieldError(this.payerFilter.requiredLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        validationEventArgs.HasErrors = true;
                    }
                }
            }

            // The client filter uses IsChecked as its select-all flag and SelectedItems as its
            // list.
            if (!this.clientFilter.IsChecked)
            {
                if (!this.clientFilter.SelectedItems.Any())
                {
                    SetFieldError(this.clientFilter.warningLabel, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    validationEventArgs.HasErrors = true;
                }
            }
        }

        /// <summary>
        /// Sets the pairs.
        /// </summary>
        private void RefreshPayers()
        {
            // The using block disposes the service on every exit, including the early returns.
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            {
                // A null SelectedIdsView becomes an empty list, so the count test below sees zero.
                var selectedIds = this.billTypeFilter.SelectedIdsView?.ToList() ?? new List<int>();
                var hashSet = new HashSet<int>(selectedIds.ToList());
                if (hashSet.Count > 0)
                {
                    // With specific bill types chosen, the payers linked to them are gathered. For
                    // example, bill types whose payers are {10,11} and {11,12} give ids
                    // [10,11,12], and the payer list is filtered to those ids.
                    if (this.billTypeFilter.selectAllCheck.CheckState == CheckState.Unchecked)
                    {
                        var filterCollection = service.GetBillTypesMultiplePayers(hashSet);
                        // An empty result falls through to the branches below instead of filtering
                        // the payers to nothing.
                        if (filterCollection.Any())
                        {
                            var ids = filterCollection.SelectMany(x => x.Payers).Select(y => y.Id).Distinct().ToList();

                            // A payer select-all that was already checked stays checked. Otherwise
                            // the filter is enabled with SelectAll off.
                            if (this.payerFilter.selectAllCheck.CheckState == CheckState.Checked)
                            {
                                this.SetPayerSelectionState(true);
                            }
                            else
                            {
                                this.SetPayerSelectionState(true, true);
                            }

                            payerFilter.FilterItems<PayerDTO, PayerEditorBinder>(x => ids.Contains(x.Id));
                            return;
                        }
                    }
                }

                // With all bill types chosen, the payer filter is enabled and RefreshRecords is
                // called instead of an id filter.
                if (this.billTypeFilter.selectAllCheck.CheckState == CheckState.Checked)
                {
                    if (this.payerFilter.selectAllCheck.CheckState == CheckState.Checked)
                    {
                        this.SetPayerSelectionState(true);
                    }
                    else
                    {
                        this.SetPayerSelectionState(true, true);
                    }
                    payerFilter.RefreshRecords();
                    return;
                }

                // This is reached with no bill types selected, with a checked-empty case, or with
                // an indeterminate box. The payer selection is reloaded only when the box is
                // unchecked, and the filter always ends up disabled with SelectAll off.
                if (this.billTypeFilter.selectAllCheck.CheckState == CheckState.Unchecked)
                {
                    this.payerFilter.ReloadSelection();
                }
                this.SetPayerSelectionState(false);
            }
        }

        /// <summary>
        /// Enables the payer multi select control.
        /// </summary>
        /// <param name="isEnabled">Indicates if the control is enabled.</param>
        /// <param name="isIndeterminate">Indicates if the control is in an indeterminate state.</param>
        private void SetPayerSelectionState(bool isEnabled, bool isIndeterminate = false)
        {
            // The required mark follows Enabled. isIndeterminate inverts SelectAll: (true) enables
            // with SelectAll on, (true, true) enables with SelectAll off, and (false) disables
            // with SelectAll off.
            this.payerFilter.Enabled = isEnabled;
            this.payerFilter.ShowRequiredMark = isEnabled;
            if (isIndeterminate)
            {
                this.payerFilter.SelectAll = !isEnabled;
            }
            else
            {
                this.payerFilter.SelectAll = isEnabled;
            }
        }

        /// <summary>
        /// Shows the UI manager.
        /// </summary>
        /// <param name="isEnabled">Indicates if the control is enabled.</param>
        private void SetDetailsEnabled(bool isEnabled)
        {
            // Both the quantity button's UI manager and the comment adorner follow the same flag.
            if (isEnabled)
            {
                this.quantityButton.ShowUIManager(true);
                commentButtons.SetAdornerVisible(true);
            }
            else
            {
                this.quantityButton.ShowUIManager(false);
                commentButtons.SetAdornerVisible(false);
            }
        }

        /// <summary>
        /// Checks the box change handler.
        /// </summary>
        private void SyncParentCheckStates()
        {
            // Only an unchecked box with an empty selection changes to Indeterminate; checked or
            // already indeterminate boxes keep their state.
            this.billTypeFilter.selectAllCheck.CheckState = this.billTypeFilter.selectAllCheck.CheckState == CheckState.Unchecked && !this.billTypeFilter.SelectedIdsView.Any()
                    ? CheckState.Indeterminate
                    : this.billTypeFilter.selectAllCheck.CheckState;
            // The payer box is left alone while the payer filter is disabled.
            if (this.payerFilter.Enabled)
            {
                this.payerFilter.selectAllCheck.CheckState = this.payerFilter.selectAllCheck.CheckState == CheckState.Unchecked && !this.payerFilter.SelectedIdsView.Any()
                    ? CheckState.Indeterminate
                    : this.payerFilter.selectAllCheck.CheckState;
            }
            // The client filter tests CheckedIds here, not SelectedItems as in validation.
            this.clientFilter.selectAllCheck.CheckState = this.clientFilter.selectAllCheck.CheckState == CheckState.Unchecked && !this.clientFilter.CheckedIds.Any()
                    ? CheckState.Indeterminate
                    : this.clientFilter.selectAllCheck.CheckState;
        }

        /// <summary>
        /// Resets indeterminate check states to unchecked.
        /// </summary>
        private void NormalizeCheckStates()
        {
            // All three boxes are reset, including the payer box whether or not its filter is
            // enabled, so no Indeterminate state is left after this call.
            this.billTypeFilter.selectAllCheck.CheckState = this.billTypeFilter.selectAllCheck.CheckState == CheckState.Indeterminate
                    ? CheckState.Unchecked
                    : this.billTypeFilter.selectAllCheck.CheckState;
            this.payerFilter.selectAllCheck.CheckState = this.payerFilter.selectAllCheck.CheckState == CheckState.Indeterminate
                    ? CheckState.Unchecked
                    : this.payerFilter.selectAllCheck.CheckState;
            this.clientFilter.selectAllCheck.CheckState = this.clientFilter.selectAllCheck.CheckState == CheckState.Indeterminate
                    ? CheckState.Unchecked
                    : this.clientFilter.selectAllCheck.CheckState;
        }
    }
}
