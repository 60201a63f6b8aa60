/*
 * Rebuilds the control's list of charge view models for the current order from the charges the
 * billing services produce. If there is an order, charges are first created for its id, then a
 * billing-rule DTO is built from initInfo and the billing status check box and passed to the
 * charge service. Each returned charge either reuses the view model already in `charges` with the
 * same Id or is mapped into a new one, looking up its CPT code, permitted diagnoses and modifier
 * codes. The `diagnoses` and `charges` fields are shared state that this method clears and
 * refills.
 */
using LIS.Express.Controls;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class ChargePreviewControl : ExpressControlBase
    {
        private void RefreshCharges()
        {
            // Without init info there is nothing to build, so the method returns and leaves
            // `charges` and `diagnoses` as they were.
            if (initInfo == null) return;

            // OrderId.Value is read only on this branch, so an order id is expected whenever
            // HasOrder is true.
            if (HasOrder == true)
            {
                // This service comes from the global configuration rather than the
                // `providerService` field used below, and it is disposed as soon as the charges
                // for the order are created.
                using (var serivce = GlobalConfiguration.Current.Services
.Get<IProviderService>().Create<InvoiceChargeServices>())
                {
                    serivce.CreateChargesBySp(new List<int> { initInfo.OrderId.Value });
                }
            }

            // `diagnoses` starts empty on every refresh and is refilled only when the box is
            // checked, so an unchecked box sends the rule DTO no diagnoses.
            diagnoses.Clear();

            // Clearing `charges` here means no earlier view model can match in the loop below, so
            // every charge is mapped fresh from the service's values.
            if (billingStatusCheckEdit.Checked == true)
            {
                charges.Clear();
                diagnoses.AddRange(initInfo.Diagnosis);
            }

            // A missing order id becomes 0 through GetValueOrDefault, and the check box picks the
            // status: checked gives ChargeUnbilled, unchecked gives NotSpecific.
            var orderBillingRuleDto = new OrderBillingRuleDTO
            {
                Id = initInfo.OrderId.GetValueOrDefault(),
                PatientId = initInfo.PatiendId,
                Gender = initInfo.PatientGender,
                BirthDate = initInfo.BirthDate,
                ClientId = initInfo.ClientId,
                BillTypeId = initInfo.BillTypeId,
                PayerId = initInfo.PayerId,
                BillTo = initInfo.BillTo,
                BillingSystemStatus = (billingStatusCheckEdit.Checked == true) ? MIVITIX.Core.Shared.Enums.BillingSystemStatus.ChargeUnbilled : MIVITIX.Core.Shared.Enums.BillingSystemStatus.NotSpecific,
                Tests = initInfo.Tests.Select(MapTestToBillingRuleDto).ToList(),
                Physicians = initInfo.Physicians,
                AdditionalFees = initInfo.AdditionalFees,
                TravelFees = initInfo.TravelFees,
                Diagnosis = diagnoses.Select(MapDiagnosisToDto).ToList()
            };
            // All three services are disposed together once the loop and the list replacement
            // finish.
            using (var diagnosisService = providerService.Create<PermittedDiagnosisService>())
            using (var chargeService = providerService.Create<ChargeService>())
            using (var cptCodService = providerService.Create<CptCodeService>())
            {
                List<MIVITIX.Core.DataTransferObjects.Billing.Charges.ChargeDTO> createdCharges = chargeService.CreateCharges(orderBillingRuleDto).ToList();
                var chargeViewModelList = new List<ChargeViewModel>();
                foreach (var charge in createdCharges)
                {
                    // A charge whose Id already has a view model keeps that instance and its
                    // current values instead of being rebuilt; SingleOrDefault throws if two
                    // existing view models share that Id.
                    ChargeViewModel chargeRetrived = charges.SingleOrDefault(f => f.Id == charge.Id);
                    if (chargeRetrived != null)
                    {
                        chargeViewModelList.Add(chargeRetrived);
                        continue;
                    }

                    // Each Source field starts equal to its counterpart and holds the value the
                    // service returned. CptCode is empty when the charge has no CPT code id.
                    var chargeVm = new ChargeViewModel
                    {
                        Id = charge.Id,
                        OrderId = charge.OrderId,
                        Type = chargeService.GetType(charge),
                        CptCodeId = charge.CptCodeId,
                        CptCode = (!charge.CptCodeId.HasValue ? string.Empty : cptCodService.GetById(charge.CptCodeId.Value).Code),
                        Description = chargeService.GetDescription(charge),
                        Price = charge.Price,
                        PriceSource = charge.Price,
                        NumberOfUnits = charge.Units,
                        NumberOfUnitsSource = charge.Units,
                        OrderingPhysicianId = charge.OrderingPhysicianId,
                        Status = charge.Status,
                        StatusSource = charge.Status,
                        InternalComments = charge.InternalComments,
                        BillMode = charge.BillMode
                    };

                    // Each of the four diagnosis ids is kept only if it appears in the rule's
                    // permitted list, otherwise it becomes 0. For example, with permitted ids 5
                    // and 17, DiagnosisId1 = 17 gives 17 and DiagnosisId2 = 9 gives 0. A null rule
                    // id yields an empty list, so all four become 0.
                    if (charge.DiagnosisForInsuranceCharge != null)
                    {
                        chargeVm.Diagnosis = (charge.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId == null ? Enumerable.Empty<DiagnosisViewModel>().ToList() : diagnosisService.GetDiagnosisByPermittedDiagnosisId(charge.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId.Value).Select(d => new DiagnosisViewModel { Id = d.Id, Code = d.Code, Name = d.Name }).ToList());
                        var diagnosis1 = chargeVm.Diagnosis.SingleOrDefault(d => d.Id == charge.DiagnosisForInsuranceCharge.DiagnosisId1)?.Id ?? 0;
                        var diagnosis2 = chargeVm.Diagnosis.SingleOrDefault(d => d.Id == charge.DiagnosisForInsuranceCharge.DiagnosisId2)?.Id ?? 0;
                        var diagnosis3 = chargeVm.Diagnosis.SingleOrDefault(d => d.Id == charge.DiagnosisForInsuranceCharge.DiagnosisId3)?.Id ?? 0;
                        var diagnosis4 = chargeVm.Diagnosis.SingleOrDefault(d => d.Id == charge.DiagnosisForInsuranceCharge.DiagnosisId4)?.Id ?? 0;
                        chargeVm.Diagnosis1 = chargeVm.Diagnosis1Source = diagnosis1;
                        chargeVm.Diagnosis2 = chargeVm.Diagnosis2Source = diagnosis2;
                        chargeVm.Diagnosis3 = chargeVm.Diagnosis3Source = diagnosis3;
                        chargeVm.Diagnosis4 = chargeVm.Diagnosis4Source = diagnosis4;
                        chargeVm.PermittedDiagnosisRuleId = chargeVm.PermittedDiagnosisRuleIdSource = charge.DiagnosisForInsuranceCharge.PermittedDiagnosisRuleId;
                    }

                    // Modifier ids are kept as given, but the display text joins only the codes
                    // found in `modifiers` with single spaces. If Modifier1 maps to code A,
                    // Modifier2 matches nothing and Modifier3 maps to B, the text is "A B".
                    if (charge.ModifierForInsuranceCharge != null)
                    {
                        chargeVm.Modifier1 = charge.ModifierForInsuranceCharge.Modifier1Id;
                        chargeVm.Modifier2 = charge.ModifierForInsuranceCharge.Modifier2Id;
                        chargeVm.Modifier3 = charge.ModifierForInsuranceCharge.Modifier3Id;
                        chargeVm.Modifier4 = charge.ModifierForInsuranceCharge.Modifier4Id;
                        var chargeModifiers = new[] { modifiers.SingleOrDefault(m => m.Id == chargeVm.Modifier1), modifiers.SingleOrDefault(m => m.Id == chargeVm.Modifier2), modifiers.SingleOrDefault(m => m.Id == chargeVm.Modifier3), modifiers.SingleOrDefault(m => m.Id == chargeVm.Modifier4) };
                        chargeVm.Modifier = chargeVm.ModifierSource = string.Join(" ", chargeModifiers.Where(m => m != null).Select(m => m.Code));
                    }

                    // The first matching type wins, and a charge of any other type gets none of
                    // these ids.
                    switch (charge)
                    {
                        case MIVITIX.Core.DataTransferObjects.Billing.Charges.AdditionalFeeChargeDTO additionalFee:
                            chargeVm.AdditionalFeeId = additionalFee.AdditionalFeeId;
                            break;
                        case MIVITIX.Core.DataTransferObjects.Billing.Charges.BillingRuleChargeDTO billingRule:
                            chargeVm.BillingRuleId = billingRule.BillingRuleId;
                            break;
                        case MIVITIX.Core.DataTransferObjects.Billing.Charges.OrganismChargeDTO organism:
                            chargeVm.TestId = organism.TestId;
                            chargeVm.OrganismId = organism.OrganismId;
                            break;
                        case MIVITIX.Core.DataTransferObjects.Billing.Charges.ProcedureChargeDTO procedure:
                            chargeVm.TestId = procedure.TestId;
                            chargeVm.ProcedureId = procedure.ProcedureId;
                            break;
                        case MIVITIX.Core.DataTransferObjects.Billing.Charges.SensitivityChargeDTO sensitivity:
                            chargeVm.TestId = sensitivity.TestId;
                            chargeVm.OrganismId = sensitivity.OrganismId;
                            chargeVm.SensitivityId = sensitivity.SensitivityId;
                            break;

                        case MIVITIX.Core.DataTransferObjects.Billing.Charges.TestChargeDTO test:
                            chargeVm.TestId = test.TestId;
                            break;
                        case MIVITIX.Core.DataTransferObjects.Billing.Charges.TravelFeeChargeDTO travelFee:
                            chargeVm.TravelFeeId = travelFee.TravelFeeId;
                            break;
                        default:
                            break;
                    }

                    chargeViewModelList.Add(chargeVm);
                }

                // The list is replaced only after every charge is mapped, so an exception during
                // mapping leaves the previous contents unless they were cleared above.
                charges.Clear();
                charges.AddRange(chargeViewModelList);
            }
        }
    }
}
