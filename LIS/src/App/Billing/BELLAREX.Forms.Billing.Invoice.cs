/*
 * Sets what the invoice insurance billing form offers: which items the charge and invoice
 * insurance grids show, which charges are listed and whether the primary button is enabled. A row
 * selection in the charge grid recomputes totals and then decides, item by item, what the
 * selection allows. It weighs the selection size, the charge type and status, whether the form is
 * in Update status, and whether any selected order already has a pending invoice insurance. The
 * charge filter keeps a predicate in the shared chargeFilter field, which RefreshCharges then
 * uses, and validation results drive the invoice insurance grid's items and the primary button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Core.ExpressGridEditEntity;

namespace App.Billing
{
    partial class InvoiceInsuranceForm : ScannerForm
    {
        private void OnRowSelected(object sender, RowselectedEventArgs e)
        {
            // True only for exactly one selected row, so every item gated on it needs a single
            // selection.
            var chargesExist = e.RowCount == 1;
            // If ListDto is not a sequence of ChargeInsuranceDTO, the list is empty, and the later
            // All checks on it return true, so each of those items is also gated on RowCount.
            var charges = (e.ListDto as IEnumerable<ChargeInsuranceDTO> ?? Enumerable.Empty<ChargeInsuranceDTO>()).ToList();
            var orderIds = charges.Select(c => c.OrderId).Distinct().ToList();

            // A pending invoice insurance on any selected order hides almost every item below,
            // whatever else holds.
            var hasInvoiceInsurance = invoiceInsurances.GetRows().Any(ii => orderIds.Contains(ii.OrderId) && ii.IsPending);

            UpdateTotals(sender);

            var isNotEditMode = formStatus != InvoiceFormStatus.Update;
            chargeInsurances.SetColumnsVisibility(isNotEditMode && e.RowCount >= 1 && !hasInvoiceInsurance, new[] { nameof(SysLocalization.TravelLocalString) });
            chargeInsurances.SetColumnsVisibility(isNotEditMode && chargesExist && !hasInvoiceInsurance, new[] { nameof(SysLocalization.TravelChargesOnHoldLocalString) });
            var firstCharge = e.ListDto.FirstOrDefault() as ChargeInsuranceDTO;
            // Write-off needs one selected charge that is not a Condition charge, while
            // NotForBilling below is its mirror for Condition charges and ignores edit mode.
            chargeInsurances.SetColumnsVisibility(isNotEditMode && chargesExist && firstCharge?.ChargeType != BillingCharge.Condition && !hasInvoiceInsurance, new[] { nameof(SysLocalization.WriteOffLocalString) });

            chargeInsurances.SetColumnsVisibility(chargesExist && firstCharge?.ChargeType == BillingCharge.Condition && !hasInvoiceInsurance, new[] { nameof(SysLocalization.NotForBillingLocalString) });

            chargeInsurances.SetColumnsVisibility(isNotEditMode && e.RowCount == 1 && !hasInvoiceInsurance, new[] { nameof(SysLocalization.RemoveToolBarItemCaption) });

            chargeInsurances.SetColumnsVisibility(isNotEditMode && e.RowCount == 1 && firstCharge?.PermittedDXRuleId != null && !hasInvoiceInsurance,
                new[] { ResourceStrings.GetString2(345580) });

            chargeInsurances.SetColumnsVisibility(
                e.RowCount > 0 && !hasInvoiceInsurance,
                new[] { nameof(SysLocalization.IssuesLinkCaption) });


            // True when every charge is revoked or Reviewed and still submittable to insurance;
            // for example, one revoked charge and one Reviewed charge, neither flagged
            // DoNotSubmit, give true, but one unreviewed, unrevoked charge makes it false.
            var isNotApplicableToPayer = charges.All(q =>
                (q.IsChargeRevoked || q.ChargeStatus == BillingChargeStatus.Reviewed) && !q.DoNotSubmitChargeToInsurance);

            var isForMedicareMedicaid = charges.All(q => q.DoNotSubmitChargeToInsurance);

            chargeInsurances.SetColumnsVisibility(isNotEditMode && e.RowCount >= 1 && !hasInvoiceInsurance && isNotApplicableToPayer,
                new[] { nameof(SysLocalization.NotApplicableForPayerLocalString) });

            chargeInsurances.SetColumnsVisibility(isNotEditMode && e.RowCount >= 1 && !hasInvoiceInsurance && isForMedicareMedicaid,
                new[] { nameof(SysLocalization.NotForMedicareMedicaidLocalString) });

            // Ordering physicians are looked up only when all selected charges share one order,
            // taken from the first invoice insurance row for that order; a mixed selection gives
            // null and hides the switch item.
            var physicians = orderIds.Count == 1
                ? invoiceInsurances.GetRows().FirstOrDefault(ii => ii.OrderId == orderIds[0])?.OrderingPhysicians
                : null;

            chargeInsurances.SetColumnsVisibility(isNotEditMode && !hasInvoiceInsurance && charges.Count > 0 && physicians != null &&
                                                      physicians.Any(), new[] { nameof(SysLocalization.SwitchOrderingProviderLocalString) });
        }

        /// <summary>
        /// Stores the chosen price predicate and reloads the charges so the grid reflects it at
        /// once.
        /// </summary>
        private void OnChargesFilterChanged(object sender, SelectedValueEventArgs e)
        {
            var selected = (ChargesFilters)e.SelectedValue;
            if (selected == ChargesFilters.All)
            {
                chargeFilter = ch => true;
            }
            else if (selected == ChargesFilters.WithPrice)
            {
                chargeFilter = ch => ch.Price != 0;
            }
            else
            {
                // Every value other than All and WithPrice falls here and keeps only zero-price
                // charges.
                chargeFilter = ch => ch.Price == 0;
            }
            RefreshCharges();
        }

        /// <summary>
        /// Shows the descriptions of the modifiers listed in charge.Modifier, as the twin insurance
        /// invoice screen does: codes are split on commas and trimmed, matched on the modifier value,
        /// and the descriptions joined with hyphens; no match or no modifiers gives an empty string.
        /// </summary>
        private string BuildModifierText(ChargeInsuranceDTO charge)
        {
            var result = string.Empty;
            var strIds = !string.IsNullOrEmpty(charge.Modifier)
                ? charge.Modifier.Split(',').Select(x => x.Trim()).ToArray()
                : new string[0];
            // Descriptions come out in the order of the modifiers list, not of charge.Modifier;
            // for example, if modifiers holds X then Y, "Y, X" gives "X's description-Y's
            // description", and a null modifiers list yields the empty result.
            var modifierDescriptions = modifiers?.Where(x => strIds.Contains(x.Value))
                .Select(x => x.Description)
                .ToList();
            if (modifierDescriptions != null && modifierDescriptions.Any())
            {
                result = modifierDescriptions.Aggregate((left, right) => left + "-" + right);
            }
            return result;
        }

        private void ReloadGrid(bool refreshData = true)
        {
            // isBusy is true only while SaveLayout runs, with refreshData passed through
            // unchanged.
            isBusy = true;
            chargeGrid.SaveLayout(refreshData);
            isBusy = false;
        }

        private void UpdateButtonStates(bool chargeControlsValidate, bool modifierGridValidate, bool modifierValidate)
        {
            // Most invoice insurance items need both modifier checks, and chargeControlsValidate
            // matters only for the last group.
            var enable = modifierGridValidate && modifierValidate;
            var isNotEditMode = formStatus != InvoiceFormStatus.Update;
            invoiceInsurances.SetColumnsVisibility(enable, new[]
            {
                ResourceStrings.GetString2(210336),
                ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(337860),
                ResourceStrings.GetString2(215375),
                ResourceStrings.GetString2(337919),
                ResourceStrings.GetString2(337974),
                ResourceStrings.GetString2(338025),
                ResourceStrings.GetString2(338072),
                ResourceStrings.GetString2(345743),
                ResourceStrings.GetString2(338115),
                ResourceStrings.GetString2(338160),
                ResourceStrings.GetString2(338223),
                ResourceStrings.GetString2(338278),
                ResourceStrings.GetString2(338329),
                ResourceStrings.GetString2(258180)
            });
            // This item needs only a valid modifier grid, but is hidden in Update status.
            invoiceInsurances.SetColumnsVisibility(isNotEditMode && modifierGridValidate, new[] { ResourceStrings.GetString2(210373) });

            invoiceInsurances.SetColumnsVisibility(isNotEditMode && enable, new[]
            {
                ResourceStrings.GetString2(338386),
                ResourceStrings.GetString2(338437),
                ResourceStrings.GetString2(338474),
                ResourceStrings.GetString2(338513),
                ResourceStrings.GetString2(338560),
                ResourceStrings.GetString2(338599),
                ResourceStrings.GetString2(338634),
                ResourceStrings.GetString2(338691)
            });

            // This group ignores edit mode and depends on the charge controls and the modifier
            // being valid.
            invoiceInsurances.SetColumnsVisibility(chargeControlsValidate && modifierValidate, new[]
            {
                ResourceStrings.GetString2(215330),
                ResourceStrings.GetString2(345808),
                ResourceStrings.GetString2(345863)
            });

            // In Update status the button is always enabled; otherwise it follows enable, so a
            // failed modifier check disables it.
            primaryButton.Enabled = (isNotEditMode && enable) || !isNotEditMode;
        }
    }
}
