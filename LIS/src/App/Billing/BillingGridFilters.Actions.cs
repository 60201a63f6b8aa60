/*
 * Moves a billing price rule between this editor's controls and a BillingPriceRuleDetailsDTO, and
 * checks it against other rules before it goes ahead. CollectPriceRule reads the controls into the
 * DTO, and PopulateFromPriceRule writes a DTO back into the same controls inside a splash form
 * that it opens first and closes last. ValidatePriceRuleConflicts asks the billing price rule
 * service for partly and fully conflicting rules. On a partial conflict it can open a second
 * instance of this form limited to the conflicting rule ids. Both collect and populate set each
 * CPT code entry's Id to its CptCodeId and its BillingPriceRuleId to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.ViewModels.Rules;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingGridFilters : EntityEditForm
    {
        /// <summary>
        /// Returns true only when the rule may go ahead. Any full conflict blocks it after a
        /// message. With only partial conflicts the user picks from an Abort/Retry/Ignore dialog:
        /// Retry accepts, Abort lists the conflicting rules and blocks, and any other result
        /// blocks.
        /// </summary>
        private bool ValidatePriceRuleConflicts(BillingPriceRuleDTO priceRuleDto)
        {
            // The service comes from the provider service and is disposed when the method returns,
            // on every path, through the using declaration.
            using var billingPriceRuleServices = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<BillingPriceRuleServices>();
            // The call returns two id collections, and when both are empty there is no conflict at
            // all.
            var (partialConflicted, fullConflicted) = billingPriceRuleServices.GetConflictedPriceRules(priceRuleDto);
            if (!partialConflicted.Any() && !fullConflicted.Any())
                return true;

            // Full conflicts are checked first, so a rule that has both kinds gets only the
            // blocking message and never the choice dialog.
            if (fullConflicted.Any())
            {
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(351602), ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                return false;
            }

            var dialogResult = MessageDialogs.ShowMessage(ResourceStrings.GetString2(348384), ResourceStrings.GetString2(308173),
                ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved,
                MessageBoxButtons.AbortRetryIgnore, "", this, SwitchState.Off);

            switch (dialogResult)
            {
                case DialogResult.Abort:
                    // Abort still returns false, so the caller stops after the user has looked at
                    // the conflicts.
                    ShowConflictDialog(partialConflicted);
                    return false;
                case DialogResult.Retry:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Opens a modal copy of this form whose filter keeps only the rules whose Id is in
        /// priceRulesIds. The splash is shown while that form is built and is closed before
        /// ShowDialog, which blocks until the user closes it.
        /// </summary>
        private void ShowConflictDialog(IEnumerable<int> priceRulesIds)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(348449),
                false, false, ParentFormState.Unlocked);
            var conflictedPriceRulesForm = new BillingGridFilters(rule => priceRulesIds.Contains(rule.Id));
            SplashHelper.CloseSplash(true);
            conflictedPriceRulesForm.ShowDialog(this);
        }

        /// <summary>
        /// Overwrites each DTO field it sets from the current control state. Of the six target id
        /// fields, only the one that matches the chosen charge gets chargeTarget.SelectedRowId, and
        /// the other five become null.
        /// </summary>
        private void CollectPriceRule(BillingPriceRuleDetailsDTO priceRuleDetailsDataTransferObject, bool isUpdate)
        {
            priceRuleDetailsDataTransferObject.Name = nameTextEdit.Text;
            priceRuleDetailsDataTransferObject.BillToInsurance = allPayersCheck.Checked;
            priceRuleDetailsDataTransferObject.BillToClient = billToClientCheck.Checked;
            priceRuleDetailsDataTransferObject.BillToPatient = billToPatientCheck.Checked;

            // The selected combo item is turned into text and parsed back into a BillingCharge
            // with StringToValue.
            var charge = chargeComboBox.SelectedItem.ToString().StringToValue<BillingCharge>();
            priceRuleDetailsDataTransferObject.Charge = charge;
            // For example, with charge Procedure, ProcedureId gets the selected row, and TestId,
            // AdditionalFeeId, TravelFeeId, OrganismId and SensitivityId are null.
            priceRuleDetailsDataTransferObject.TestId = charge == BillingCharge.Test ? chargeTarget.SelectedRowId : null;
            priceRuleDetailsDataTransferObject.AdditionalFeeId = charge == BillingCharge.AdditionalFee ? chargeTarget.SelectedRowId : null;
            priceRuleDetailsDataTransferObject.ProcedureId = charge == BillingCharge.Procedure ? chargeTarget.SelectedRowId : null;
            priceRuleDetailsDataTransferObject.TravelFeeId = charge == BillingCharge.TravelFee ? chargeTarget.SelectedRowId : null;
            priceRuleDetailsDataTransferObject.OrganismId = charge == BillingCharge.Organism ? chargeTarget.SelectedRowId : null;
            priceRuleDetailsDataTransferObject.SensitivityId = charge == BillingCharge.Sensitivity ? chargeTarget.SelectedRowId : null;
            // EditValue is cast to DateTime?, so an empty editor gives a null effective date.
            priceRuleDetailsDataTransferObject.EffectiveDate = (DateTime?)effectiveDateEdit.EditValue;

            // Bill types are stored only when allPayersCheck (which also sets BillToInsurance) is
            // checked and not everything is selected. In every other case the list is empty.
            priceRuleDetailsDataTransferObject.BillTypes = allPayersCheck.Checked
                ? billTypeSelector.SelectAll ? [] : billTypeSelector.SelectedIdsView.ToList()
                : [];

            // Payers follow the same rule, and an empty selection also stores an empty list. For
            // example, with insurance checked and payers 4 and 9 picked you get [4, 9], and with
            // nothing picked you get [].
            priceRuleDetailsDataTransferObject.Payers = allPayersCheck.Checked
                ? billTypeGroup.SelectAll || !billTypeGroup.SelectedIdsView.Any() ? [] : billTypeGroup.SelectedIdsView.ToList()
                : [];

            // A checked selector means all clients: the list stays empty and AllClients is true.
            // Patients are taken from organismLookup in the same way.
            priceRuleDetailsDataTransferObject.Clients = clientSelector.IsChecked
                ? []
                : clientSelector.CheckedIds.ToList();

            priceRuleDetailsDataTransferObject.Patients = organismLookup.IsChecked
                ? []
                : organismLookup.CheckedIds.ToList();

            // The cast needs SelectedItems to really be a List<M2MBillingCptCodePriceRuleDTO>, or
            // it throws InvalidCastException. The entries in it are changed in place.
            var cptCodes = (List<M2MBillingCptCodePriceRuleDTO>)cptCodeGrid.SelectedItems;
            cptCodes.ForEach(dt =>
            {
                dt.Id = dt.CptCodeId;
                dt.BillingPriceRuleId = 0;
            });
            priceRuleDetailsDataTransferObject.CptCodes = cptCodes;
            // The price is the sum of the selected codes' prices. For example, prices of 12.50
            // and 7.50 give 20.00.
            priceRuleDetailsDataTransferObject.Price = cptCodes.Any() ? cptCodes.Sum(dt => dt.Price) : 0m;
            // These flags keep the "all" state, because the lists above are empty both for "all"
            // and for no selection.
            priceRuleDetailsDataTransferObject.AllBillTypes = billTypeSelector.SelectAll;
            priceRuleDetailsDataTransferObject.AllPayers = billTypeGroup.SelectAll;
            priceRuleDetailsDataTransferObject.AllClients = clientSelector.IsChecked;
            priceRuleDetailsDataTransferObject.AllPatients = organismLookup.IsChecked;
            // The modification time is recorded in UTC.
            priceRuleDetailsDataTransferObject.LastModifiedDate = DateTime.UtcNow;
        }

        /// <summary>
        /// Does the reverse of CollectPriceRule. The charge is applied through ApplyChargeSelection
        /// before chargeTarget's row is set and its view refreshed.
        /// </summary>
        private void PopulateFromPriceRule(BillingPriceRuleDetailsDTO priceRuleDataTransferObject)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591),
                false, false, ParentFormState.Unlocked);

            nameTextEdit.Text = priceRuleDataTransferObject.Name;
            allPayersCheck.Checked = priceRuleDataTransferObject.BillToInsurance;
            billToClientCheck.Checked = priceRuleDataTransferObject.BillToClient;
            billToPatientCheck.Checked = priceRuleDataTransferObject.BillToPatient;
            // The item is built the same way as the items in PopulateChargeItems, using
            // ValueToString(true) and the enum value.
            chargeComboBox.EditValue = new EnumItem(priceRuleDataTransferObject.Charge.ValueToString(true),
                priceRuleDataTransferObject.Charge);
            ApplyChargeSelection();

            effectiveDateEdit.EditValue = priceRuleDataTransferObject.EffectiveDate;
            // Picks the id field that matches the charge. A charge with no arm, such as CptCode,
            // gives default.
            chargeTarget.SelectedRowId = priceRuleDataTransferObject.Charge switch
            {
                BillingCharge.Test => priceRuleDataTransferObject.TestId,
                BillingCharge.AdditionalFee => priceRuleDataTransferObject.AdditionalFeeId,
                BillingCharge.Procedure => priceRuleDataTransferObject.ProcedureId,
                BillingCharge.TravelFee => priceRuleDataTransferObject.TravelFeeId,
                BillingCharge.Organism => priceRuleDataTransferObject.OrganismId,
                BillingCharge.Sensitivity => priceRuleDataTransferObject.SensitivityId,
                _ => default
            };

            chargeTarget.RefreshView();

            commentButton.AddComment(priceRuleDataTransferObject.Comments);

            // The selectors are reloaded or committed before the stored values are applied below.
            billTypeSelector.ReloadSelection();
            billTypeGroup.ReloadSelection();
            clientSelector.CommitSelection();
            organismLookup.CommitSelection();

            // Bill type and payer selections are restored only for insurance billing. Otherwise
            // both selectors are disabled.
            if (priceRuleDataTransferObject.BillToInsurance)
            {
                billTypeSelector.SelectAll = priceRuleDataTransferObject.AllBillTypes;
                if (!priceRuleDataTransferObject.AllBillTypes)
                    billTypeSelector.SetSelectedIds(priceRuleDataTransferObject.BillTypes.Select(bt => bt));

                billTypeGroup.SelectAll = priceRuleDataTransferObject.AllPayers;
                // The payer group stays enabled only when all payers are chosen or at least one
                // payer is stored. A rule saved for insurance with no payers disables it.
                billTypeGroup.Enabled = priceRuleDataTransferObject.AllPayers || priceRuleDataTransferObject.Payers.Any();
                if (!priceRuleDataTransferObject.AllPayers)
                {
                    if (priceRuleDataTransferObject.Payers.Any())
                        billTypeGroup.SetSelectedIds(priceRuleDataTransferObject.Payers.Select(p => p));
                }
            }
            else
            {
                billTypeSelector.Enabled = false;
                billTypeGroup.Enabled = false;
            }

            // When the All flag is false, the selector is synced to the stored ids. The patient
            // selector below works the same way.
            clientSelector.IsChecked = priceRuleDataTransferObject.AllClients;
            if (!priceRuleDataTransferObject.AllClients)
                clientSelector.SyncSelection(priceRuleDataTransferObject.Clients.Select(p => p));

            organismLookup.IsChecked = priceRuleDataTransferObject.AllPatients;
            if (!priceRuleDataTransferObject.AllPatients)
                organismLookup.SyncSelection(priceRuleDataTransferObject.Patients.Select(p => p));

            // The DTO's own CPT entries are normalized, as in CollectPriceRule, before they become
            // the grid selection.
            cptCodeGrid.ClearSelection();
            foreach (var dt in priceRuleDataTransferObject.CptCodes)
            {
                dt.Id = dt.CptCodeId;
                dt.BillingPriceRuleId = 0;
            }

            cptCodeGrid.SelectedItems = priceRuleDataTransferObject.CptCodes;

            // Payers are loaded after every selection is restored, and the splash closes last.
            LoadPayers();

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Appends every BillingCharge except CptCode, in the order Enum.GetValues returns them.
        /// Items already in the list are kept.
        /// </summary>
        private void PopulateChargeItems()
        {
            var chargesTypes = Enum.GetValues(typeof(BillingCharge)).Cast<BillingCharge>();

            chargeComboBox.Properties.Items.AddRange(chargesTypes.Where(ct => ct != BillingCharge.CptCode).Select(ct => new EnumItem(
                    ct.ValueToString(true), ct))
                .ToList()!);
        }

        /// <summary>
        /// Binds billTypeGroup, which holds payer ids, to payers through a PayerRelation with an
        /// empty id list, using the sort and filter delegates from DelegateCache, and then
        /// refreshes its layout.
        /// </summary>
        private void ChoosePayers()
        {
            var payerRelation = new PayerRelation { ListIds = new List<int>() };
            billTypeGroup.SetSource<PayerDTO, PayerEditorBinder>(payerRelation, ResourceStrings.GetString2(18067), DelegateCache.Instance.SortPayersByCode)
                .Configure<PayerDTO>(DelegateCache.Instance.FilterPayersByCode);
            billTypeGroup.RefreshLayout();
        }
    }
}
