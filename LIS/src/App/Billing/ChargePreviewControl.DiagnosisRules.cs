/*
 * Handles actions on the charge grid: setting a billing status on the selected charges, building
 * display text for a charge's modifiers and its four diagnosis slots, applying a diagnosis rule to
 * all rows, and assigning picked modifiers to all rows. Rows come from actionBar, and the display
 * builders read the control's modifiers and diagnoses collections, either of which may be null.
 * After its edits, each action either saves the layout or refreshes chargeGrid so the view models
 * it changed are shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.Utils;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class ChargePreviewControl : LIS.Express.Controls.ExpressControlBase
    {
        /// <summary>
        /// Only selected rows that pass IsEligibleCharge are changed. Waived sets each of them to
        /// Waive. Any other status sets them to Reviewed only when all of them pass
        /// IsNotExcludedCharge; if even one fails, every status stays as it was. With no eligible
        /// rows, All returns true but the loop has nothing to change.
        /// </summary>
        public void ApplyBillingStatus(MIVITIX.Core.Shared.Enums.BillingStatus status)
        {
            var charges = actionBar.GetSelectedRows3().Where(MappingDelegates.IsEligibleCharge).ToList();
            var allIncluded = charges.All(MappingDelegates.IsNotExcludedCharge);

            foreach (var charge in charges)
            {
                charge.Status = status == MIVITIX.Core.Shared.Enums.BillingStatus.Waived
               ? MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Waive
               : allIncluded ? MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Reviewed : charge.Status;
            }

            // The layout is saved after the loop, even when no status changed.
            actionBar.SaveLayout();
        }

        /// <summary>
        /// Turns a null edit into 0, so the editor is never given a null value.
        /// </summary>
        private void OnValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue == null)
            {
                e.NewValue = 0;
            }
        }

        /// <summary>
        /// Splits charge.Modifier on commas into allowed parts, keeps the modifiers whose code is
        /// allowed, and joins their codes with JoinWithComma. For example, "A,B" gives two allowed
        /// parts, and the result holds only codes found in modifiers. The result is empty when
        /// Modifier is null or empty, when modifiers is null, or when nothing matches.
        /// </summary>
        private string BuildModifierText(LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels.ChargeViewModel charge)
        {
            var filter = new ModifierCodeListFilter();
            filter.AllowedCodes = string.IsNullOrEmpty(charge.Modifier) ? new string[0] : charge.Modifier.Split(',').Select(MappingDelegates.TrimModifierPart).ToArray();
            var codes = modifiers?.Where(filter.IsAllowedCode).Select(MappingDelegates.GetModifierCode).ToList();
            if (codes != null)
            {
                // Aggregate without a seed throws on an empty sequence, so this check must come
                // before it.
                if (codes.Any())
                {
                    return codes.Aggregate(MappingDelegates.JoinWithComma);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Takes the first entry in diagnoses that matches slot one of the charge and formats it as
        /// its code, a resource separator and its name. The result is empty when diagnoses is null
        /// or nothing matches. The next three methods follow the same pattern for slots two to
        /// four.
        /// </summary>
        private string BuildPrimaryDiagnosisText(LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels.ChargeViewModel charge)
        {
            var filter = new Diagnosis1MatchFilter();
            filter.Charge = charge;
            var diagnosis = diagnoses?.FirstOrDefault(filter.MatchesDiagnosis1);
            if (diagnosis == null)
            {
                return string.Empty;
            }

            return diagnosis.Code + ResourceStrings.GetString2(6576) + diagnosis.Name;
        }

        private string BuildSecondaryDiagnosisText(LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels.ChargeViewModel charge)
        {
            var filter = new Diagnosis2MatchFilter();
            filter.Charge = charge;
            var diagnosis = diagnoses?.FirstOrDefault(filter.MatchesDiagnosis2);
            if (diagnosis == null)
            {
                return string.Empty;
            }

            return diagnosis.Code + ResourceStrings.GetString2(6576) + diagnosis.Name;
        }

        private string BuildThirdDiagnosisText(LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels.ChargeViewModel charge)
        {
            var filter = new Diagnosis3MatchFilter();
            filter.Charge = charge;
            var diagnosis = diagnoses?.FirstOrDefault(filter.MatchesDiagnosis3);
            if (diagnosis == null)
            {
                return string.Empty;
            }

            return diagnosis.Code + ResourceStrings.GetString2(6576) + diagnosis.Name;
        }

        private string BuildFourthDiagnosisText(LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels.ChargeViewModel charge)
        {
            var filter = new Diagnosis4MatchFilter();
            filter.Charge = charge;
            var diagnosis = diagnoses?.FirstOrDefault(filter.MatchesDiagnosis4);
            if (diagnosis == null)
            {
                return string.Empty;
            }

            return diagnosis.Code + ResourceStrings.GetString2(6576) + diagnosis.Name;
        }

        /// <summary>
        /// Works on every row, not only the selected ones. A cancelled dialog or an empty pick
        /// returns before any service is created and without refreshing the grid.
        /// </summary>
        private void OnApplyDiagnosisRulesClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var rows = actionBar.GetRows().ToList();
            using (var dialog = new DiagnosisPickerForm(null, 0))
            {
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                var selectedDiagnoses = dialog.GetSelectedDiagnoses().ToList();
                if (!selectedDiagnoses.Any())
                {
                    return;
                }

                var rule = new OrderBillingRuleDTO()
                {
                    Id = initInfo.OrderId ?? 0,
                    Gender = initInfo.PatientGender,
                    BirthDate = initInfo.BirthDate,
                    ClientId = initInfo.ClientId,
                    BillTypeId = initInfo.BillTypeId,
                    PayerId = initInfo.PayerId,
                    Diagnosis = selectedDiagnoses,
                };
                var charges = LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.Utils.InvoicePreviewUtils.BuildCharges(rows).ToList();

                using (var permittedDiagnosisService = providerService.Create<MIVITIX.Core.BusinessLogic.Services.Billing.Rules.PermittedDiagnosisService>())
                {
                    using (var chargeService = providerService.Create<MIVITIX.Core.BusinessLogic.Services.Billing.Charges.ChargeService>())
                    {
                        // The charges are read again after this call, and their
                        // DiagnosisForInsuranceCharge carries the outcome back to the rows.
                        chargeService.ApplyDiagnosisRule(rule, charges);
                        foreach (var charge in charges)
                        {
                            var filter = new ChargeDiagnosisFilter();
                            filter.Charge = charge;
                            // Single throws unless exactly one row matches each charge, so every
                            // built charge must map to one row.
                            var vm = rows.Single(filter.MatchesChargeView);
                            // Charges with no DiagnosisForInsuranceCharge leave their row's
                            // diagnoses untouched.
                            if (filter.Charge.DiagnosisForInsuranceCharge != null)
                            {
                                // Without a PermittedDiagnosisRuleId, the row's diagnosis list is
                                // cleared.
                                vm.Diagnosis = filter.Charge.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId.HasValue ? permittedDiagnosisService.GetDiagnosisByPermittedDiagnosisId(filter.Charge.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId.Value).Select(MappingDelegates.ToDiagnosisViewModel).ToList() : Enumerable.Empty<DiagnosisViewModel>().ToList();
                                // Each slot gets the Id of the one list entry that matches that
                                // slot, or 0 when none does. SingleOrDefault throws if more than
                                // one entry matches.
                                vm.Diagnosis1 = vm.Diagnosis.SingleOrDefault(filter.IsPermittedDiagnosisOne)?.Id ?? 0;
                                vm.Diagnosis2 = vm.Diagnosis.SingleOrDefault(filter.IsPermittedDiagnosisTwo)?.Id ?? 0;
                                vm.Diagnosis3 = vm.Diagnosis.SingleOrDefault(filter.IsPermittedDiagnosisThree)?.Id ?? 0;
                                vm.Diagnosis4 = vm.Diagnosis.SingleOrDefault(filter.IsPermittedDiagnosisFour)?.Id ?? 0;
                            }
                        }
                    }
                }
            }

            chargeGrid.RefreshRows();
        }

        private void OnAssignModifiersClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // If nothing is picked, every row stays unchanged.
            var selectedModifiers = OrderSelectionHelper.PickModifiers(base.ParentForm).ToList();
            if (!selectedModifiers.Any())
            {
                return;
            }

            // Applies to every row from GetRows, not only the selection, and overwrites the
            // modifiers already there.
            foreach (LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels.ChargeViewModel vm in actionBar.GetRows())
            {
                // Picks at positions 0 to 3 fill Modifier1 to Modifier4. With two picks, Modifier3
                // and Modifier4 become null. A fifth pick gets no slot but can still appear in the
                // combined text.
                vm.Modifier1 = selectedModifiers.ElementAtOrDefault(0)?.Id;
                vm.Modifier2 = selectedModifiers.ElementAtOrDefault(1)?.Id;
                vm.Modifier3 = selectedModifiers.ElementAtOrDefault(2)?.Id;
                vm.Modifier4 = selectedModifiers.ElementAtOrDefault(3)?.Id;
                // The combined text lists only picks that pass HasModifierCode, joined with a
                // separator read from resources.
                vm.Modifier = string.Join(ResourceStrings.GetString2(248822), selectedModifiers.Where(MappingDelegates.HasModifierCode).Select(MappingDelegates.GetModifierDtoLabel));
            }

            chargeGrid.RefreshRows();
        }
    }
}
