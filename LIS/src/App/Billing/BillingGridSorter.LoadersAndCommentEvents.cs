/*
 * Part of an edit form that sets up the remark-code and adjustment-group-code grids, keeps the
 * payer list in step with the bill-type selection, saves comment edits through the payment posting
 * rule service, and resets every selection control. OnPayerSelectionChanged runs LoadPayers on
 * each change. LoadPayers reads the selected bill-type ids, asks the bill-type service which
 * payers belong to them, then selects those payers and enables or disables the payer list through
 * SetPayerControlsState. The select-all check states of both lists decide which branch runs.
 * ResetForm clears the inputs, and the toolbar state decides whether select-all boxes become
 * indeterminate or unchecked.
 */
using LIS.Express.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingGridSorter : EntityEditForm
    {
        private void LoadRemarkCodes()
        {
            // Binds the grid with an empty initial id list, a resource title and a sort callback,
            // then loads its data through the filter callback; customization is toggled only after
            // binding.
            remarkCodeGrid.BindLoader<RemarkCodeDTO, RemarkCodeGlassDTO, RemarkCodeForm>(new List<int>(), ResourceStrings.GetString2(171627), Callbacks.Instance.SortRemarkCodes).InitializeData<RemarkCodeDTO, RemarkCodeGlassDTO>(Callbacks.Instance.ConfigureRemarkCodeFilter);
            remarkCodeGrid.ToggleCustomization();
        }

        private void LoadAdjustmentGroupCodes()
        {
            // Same bind-then-initialize sequence as the remark code grid, using the adjustment
            // group code types and callbacks.
            adjustmentGroupCodeGrid.BindLoader<AdjustmentGroupCodeDTO, AdjustmentGroupCodeGlassDTO, AdjustmentGroupCodeForm>(new List<int>(), ResourceStrings.GetString2(350931), Callbacks.Instance.SortAdjustmentGroupCodes).InitializeData<AdjustmentGroupCodeDTO, AdjustmentGroupCodeGlassDTO>(Callbacks.Instance.BindGroupCodeFilter);
            adjustmentGroupCodeGrid.ToggleCustomization();
        }

        private void LoadPayers()
        {
            // Both services are disposed when the method leaves, including through each early
            // return below.
            using (var billTypeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            using (var payerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>())
            {
                // A null SelectedIdsView yields an empty list, so the set is empty and control
                // falls through to the select-all checks. The set holds the selected bill-type
                // ids.
                var dataToSet = billTypeList.SelectedIdsView?.ToList() ?? new List<int>();
                var payerIds = new HashSet<int>(dataToSet);

                if (payerIds.Any())
                {
                    // Payers are narrowed to the chosen bill types only when some ids are selected
                    // and bill-type select-all is Unchecked; Checked and Indeterminate fall
                    // through.
                    if (billTypeList.selectAllCheck.CheckState == CheckState.Unchecked)
                    {
                        var payersForBillTypes = billTypeService.GetBillTypesMultiplePayers(payerIds);

                        if (payersForBillTypes.Any())
                        {
                            var idsToEnable = new HashSet<int>();

                            // Gathers payer ids across all returned bill types, keeping each id
                            // once even when several bill types share a payer.
                            foreach (var item in payersForBillTypes)
                            {
                                foreach (var payer in item.Payers)
                                {
                                    if (!idsToEnable.Contains(payer.Id))
                                    {
                                        idsToEnable.Add(payer.Id);
                                    }
                                }
                            }
                            // Matches the ids against the full payer list, so an id the payer
                            // service does not return is dropped.
                            var dataForProcedures = (from payer in payerService.GetAll()
                                                     where idsToEnable.Contains(payer.Id)
                                                     select payer).ToList();

                            // With payer select-all checked, SetPayerControlsState(true) leaves
                            // SelectAll true. Otherwise (true, true) gives Enabled true and
                            // SelectAll = !true = false, so only the payers selected below stay
                            // selected.
                            if (payerList.selectAllCheck.CheckState == CheckState.Checked)
                            {
                                SetPayerControlsState(true);
                            }
                            else
                            {
                                SetPayerControlsState(true, true);
                            }
                            payerList.SelectItems<PayerDTO, PayerEditorBinder>(from payer in dataForProcedures select payer.Id);
                            return;
                        }
                        else
                        {
                            // No payers were found for the chosen bill types, so the payer
                            // selection is reloaded and the list is disabled with SelectAll false.
                            payerList.ReloadSelection();
                            SetPayerControlsState(false);
                            return;
                        }
                    }
                }
                // Reached when no bill types are selected or bill-type select-all is not
                // Unchecked; Checked selects every payer.
                if (billTypeList.selectAllCheck.CheckState == CheckState.Checked)
                {
                    var dataForProcedures = payerService.GetAll();
                    if (payerList.selectAllCheck.CheckState == CheckState.Checked)
                    {
                        SetPayerControlsState(true);
                    }
                    else
                    {
                        SetPayerControlsState(true, true);
                    }
                    payerList.SelectItems<PayerDTO, PayerEditorBinder>(from payer in dataForProcedures select payer.Id);
                    return;
                }
                else
                {
                    // In the Indeterminate state the reload is skipped, but the list is still
                    // disabled.
                    if (billTypeList.selectAllCheck.CheckState == CheckState.Unchecked)
                    {
                        payerList.ReloadSelection();
                    }
                    SetPayerControlsState(false);
                    return;
                }
            }
        }
        /// <summary>
        /// Enabled and the required mark follow enabled. SelectAll follows it too, or its negation
        /// when invertSelection is true; for example (false) gives a disabled list with no mark and
        /// SelectAll false.
        /// </summary>
        private void SetPayerControlsState(bool enabled, bool invertSelection = false)
        {
            payerList.Enabled = enabled;
            payerList.ShowRequiredMark = enabled;
            if (invertSelection)
            {
                payerList.SelectAll = !enabled;
            }
            else
            {
                payerList.SelectAll = enabled;
            }
        }
        private void OnCommentChanged(object sender, EventArgs e)
        {
            string comment = actionBar.GetSelectionKey();

            // RowLimit supplies the id passed to UpdateComment; without a value the comment just
            // read is not saved.
            if (!RowLimit.HasValue)
            {
                return;
            }

            using (var paymentPostingRuleServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPostingRuleServices>())
            {
                // A new service is created and disposed for each change, so every edit is saved at
                // once.
                paymentPostingRuleServices.UpdateComment(RowLimit.Value, comment);
            }
        }
        private void OnCommentEnabled(object sender, EventArgs e)
        {
            actionBar.SetAdornerVisible(true);
        }
        private void OnCommentDisabled(object sender, EventArgs e)
        {
            actionBar.SetAdornerVisible(false);
        }
        private void ResetForm(object sender, EventArgs e)
        {
            nameEdit.Clear();
            billTypeList.ReloadSelection();
            payerList.ReloadSelection();
            adjustmentCodeGrid.CommitSelection();
            remarkCodeGrid.CommitSelection();
            adjustmentGroupCodeGrid.CommitSelection();
            // In the Delete state all five select-all boxes become Indeterminate; in any other
            // state each control is cleared through SelectAll or IsChecked.
            if (toolbar.State == CommentPermissions.Delete)
            {
                billTypeList.selectAllCheck.CheckState = CheckState.Indeterminate;
                payerList.selectAllCheck.CheckState = CheckState.Indeterminate;
                adjustmentCodeGrid.selectAllCheck.CheckState = CheckState.Indeterminate;
                remarkCodeGrid.selectAllCheck.CheckState = CheckState.Indeterminate;
                adjustmentGroupCodeGrid.selectAllCheck.CheckState = CheckState.Indeterminate;
            }
            else
            {
                billTypeList.SelectAll = false;
                payerList.SelectAll = false;
                adjustmentCodeGrid.IsChecked = false;
                remarkCodeGrid.IsChecked = false;
                adjustmentGroupCodeGrid.IsChecked = false;
            }

            // Empties the remaining inputs: no effective date, no comments and a zero amount.
            effectiveDateEdit.EditValue = null;
            actionBar.ClearComments();
            amountButton.SelectedAmount = 0;
        }
        private void OnPayerSelectionChanged(object sender, CollectionChangedEventArgs e)
        {
            // Each collection change queries both services again through LoadPayers.
            LoadPayers();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional call skips disposal when components was never created.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
