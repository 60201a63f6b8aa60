/*
 * Turns invoice-preview charge view models into typed billing charge DTOs, gathers the diagnosis
 * ids used across a set of charges, and checks whether a DTO and a view model describe the same
 * charge. BuildCharges picks a DTO subtype from each view model's Type and fills that subtype's
 * key ids, then hands off to MapChargeInfo for the fields every charge shares and the optional
 * diagnosis and modifier sub-objects. Compare uses the same per-type key ids, but only after
 * OrderId and CptCodeId agree. The class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.Utils
{
    public static class InvoicePreviewUtils
    {
        /// <summary>
        /// Produces one DTO per view model, in input order, and an empty list for empty input; a
        /// Type outside the seven handled cases throws ArgumentOutOfRangeException mid-loop, so no
        /// partial list is returned.
        /// </summary>
        public static List<ChargeDTO> BuildCharges(IEnumerable<ChargeViewModel> chargeInfos)
        {
            var charges = new List<ChargeDTO>();
            foreach (var chargeInfo in chargeInfos)
            {
                switch (chargeInfo.Type)
                {
                    case BillingCharge.Test:
                        var testCharge = new TestChargeDTO
                        {
                            TestId = chargeInfo.TestId
                        };
                        // The subtype's own ids are set in the initializer first; MapChargeInfo
                        // only writes base ChargeDTO members, so it never overwrites them.
                        MapChargeInfo(testCharge, chargeInfo);
                        charges.Add(testCharge);
                        break;
                    case BillingCharge.AdditionalFee:
                        var additionalFeeCharge = new AdditionalFeeChargeDTO
                        {
                            AdditionalFeeId = chargeInfo.AdditionalFeeId
                        };
                        MapChargeInfo(additionalFeeCharge, chargeInfo);
                        charges.Add(additionalFeeCharge);
                        break;
                    case BillingCharge.Procedure:
                        // Procedure, organism and sensitivity charges also keep the parent TestId
                        // (and OrganismId for sensitivity), and Compare later requires those ids
                        // to match too.
                        var procedureCharge = new ProcedureChargeDTO
                        {
                            TestId = chargeInfo.TestId,
                            ProcedureId = chargeInfo.ProcedureId
                        };
                        MapChargeInfo(procedureCharge, chargeInfo);
                        charges.Add(procedureCharge);
                        break;
                    case BillingCharge.TravelFee:
                        var travelFeeCharge = new TravelFeeChargeDTO
                        {
                            TravelFeeId = chargeInfo.TravelFeeId
                        };
                        MapChargeInfo(travelFeeCharge, chargeInfo);
                        charges.Add(travelFeeCharge);
                        break;
                    case BillingCharge.Organism:
                        var organismCharge = new OrganismChargeDTO
                        {
                            TestId = chargeInfo.TestId,
                            OrganismId = chargeInfo.OrganismId
                        };
                        MapChargeInfo(organismCharge, chargeInfo);
                        charges.Add(organismCharge);
                        break;
                    case BillingCharge.Sensitivity:
                        var sensitivityCharge = new SensitivityChargeDTO
                        {
                            TestId = chargeInfo.TestId,
                            OrganismId = chargeInfo.OrganismId,
                            SensitivityId = chargeInfo.SensitivityId
                        };
                        MapChargeInfo(sensitivityCharge, chargeInfo);
                        charges.Add(sensitivityCharge);
                        break;
                    case BillingCharge.BillingRule:
                        var billingRuleCharge = new BillingRuleChargeDTO
                        {
                            BillingRuleId = chargeInfo.BillingRuleId
                        };
                        MapChargeInfo(billingRuleCharge, chargeInfo);
                        charges.Add(billingRuleCharge);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return charges;
        }

        /// <summary>
        /// Copies the fields common to every charge type onto a DTO already built by BuildCharges;
        /// NumberOfUnits lands in Units.
        /// </summary>
        private static void MapChargeInfo(ChargeDTO charge, ChargeViewModel chargeInfo)
        {
            charge.Id = chargeInfo.Id;
            charge.OrderId = chargeInfo.OrderId;
            charge.OrderingPhysicianId = chargeInfo.OrderingPhysicianId;
            charge.Status = chargeInfo.Status;
            charge.CptCodeId = chargeInfo.CptCodeId;
            charge.Price = chargeInfo.Price;
            charge.Units = chargeInfo.NumberOfUnits;
            charge.InternalComments = chargeInfo.InternalComments;

            charge.HasChargeChange = chargeInfo.HasChargeChange;
            charge.HasModifiersChange = chargeInfo.HasModifiersChange;
            charge.HasDiagnosisChange = chargeInfo.HasDiagnosisChange;
            // A zero in a diagnosis slot means no diagnosis, so the sub-object is built only when
            // at least one slot is nonzero or a permitted rule id is present; otherwise
            // DiagnosisForInsuranceCharge is left unset.
            if (chargeInfo.Diagnosis1 == 0 && chargeInfo.Diagnosis2 == 0 && chargeInfo.Diagnosis3 == 0 &&
                chargeInfo.Diagnosis4 == 0 && chargeInfo.PermittedDiagnosisRuleId == null)
            {
                //There is no diagnosis information.
            }
            else
            {
                // Example: Diagnosis1 = 0, Diagnosis2 = 17, Diagnosis3 = 0, Diagnosis4 = 0 and no
                // rule id gives slots null, 17, null, null, because each zero is turned into null.
                charge.DiagnosisForInsuranceCharge = new ChargeInsuranceDiagnosisDTO
                {
                    PermittedDiagnosisRuleId = chargeInfo.PermittedDiagnosisRuleId,
                    PermittedDiagnosis1Id = chargeInfo.Diagnosis1 == 0 ? null : chargeInfo.Diagnosis1,
                    PermittedDiagnosis2Id = chargeInfo.Diagnosis2 == 0 ? null : chargeInfo.Diagnosis2,
                    PermittedDiagnosis3Id = chargeInfo.Diagnosis3 == 0 ? null : chargeInfo.Diagnosis3,
                    PermittedDiagnosis4Id = chargeInfo.Diagnosis4 == 0 ? null : chargeInfo.Diagnosis4
                };
            }

            // Only the Modifier string decides whether the modifier sub-object exists; the four
            // modifier ids are copied unchecked, so if Modifier is null or empty, the ids are
            // dropped even when they are set.
            if (!String.IsNullOrEmpty(chargeInfo.Modifier))
            {
                charge.ModifierForInsuranceCharge = new ChargeInsuranceModifierDTO
                {
                    Modifier1Id = chargeInfo.Modifier1,
                    Modifier2Id = chargeInfo.Modifier2,
                    Modifier3Id = chargeInfo.Modifier3,
                    Modifier4Id = chargeInfo.Modifier4
                };
            }
        }

        /// <summary>
        /// Collects every distinct value from all four diagnosis slots of all charges; zeros are
        /// not filtered, so 0 appears whenever any slot is empty. Example: charges (5,0,0,0) and
        /// (5,7,0,0) give 5 from the first slot, then 0 and 7 from the second, so the result is [5,
        /// 0, 7].
        /// </summary>
        public static IList<Int32> BuildDiagnosis(List<ChargeViewModel> charges)
        {
            var diagnosis = charges.Select(x => x.Diagnosis1)
                .Union(charges.Select(x => x.Diagnosis2))
                .Union(charges.Select(x => x.Diagnosis3))
                .Union(charges.Select(x => x.Diagnosis4))
                .Distinct()
                .ToList();
            return diagnosis;
        }

        /// <summary>
        /// Matches on identity only: OrderId, CptCodeId, a view-model Type that agrees with the
        /// DTO's runtime subtype, and that subtype's key ids. Price, units, status, comments,
        /// diagnoses and modifiers are ignored.
        /// </summary>
        public static bool Compare(ChargeDTO charge, ChargeViewModel chargeInfo)
        {
            var result = charge.OrderId == chargeInfo.OrderId && charge.CptCodeId == chargeInfo.CptCodeId;
            // Each case carries the "when result" guard, so if OrderId or CptCodeId differ, no
            // case matches and control reaches default.
            switch (charge)
            {
                case AdditionalFeeChargeDTO _ when result:
                    return chargeInfo.Type == BillingCharge.AdditionalFee
                        && ((AdditionalFeeChargeDTO)charge).AdditionalFeeId == chargeInfo.AdditionalFeeId;
                case BillingRuleChargeDTO _ when result:
                    return chargeInfo.Type == BillingCharge.BillingRule
                        && ((BillingRuleChargeDTO)charge).BillingRuleId == chargeInfo.BillingRuleId;
                case OrganismChargeDTO _ when result:
                    return chargeInfo.Type == BillingCharge.Organism
                        && ((OrganismChargeDTO)charge).TestId == chargeInfo.TestId
                        && ((OrganismChargeDTO)charge).OrganismId == chargeInfo.OrganismId;
                case ProcedureChargeDTO _ when result:
                    return chargeInfo.Type == BillingCharge.Procedure
                        && ((ProcedureChargeDTO)charge).TestId == chargeInfo.TestId
                        && ((ProcedureChargeDTO)charge).ProcedureId == chargeInfo.ProcedureId;
                case SensitivityChargeDTO _ when result:
                    // A sensitivity charge matches only when the test, organism and sensitivity
                    // ids all agree, the same chain of ids BuildCharges copies into it.
                    return chargeInfo.Type == BillingCharge.Sensitivity
                        && ((SensitivityChargeDTO)charge).TestId == chargeInfo.TestId
                        && ((SensitivityChargeDTO)charge).OrganismId == chargeInfo.OrganismId
                        && ((SensitivityChargeDTO)charge).SensitivityId == chargeInfo.SensitivityId;
                case TestChargeDTO _ when result:
                    return chargeInfo.Type == BillingCharge.Test
                        && ((TestChargeDTO)charge).TestId == chargeInfo.TestId;
                case TravelFeeChargeDTO _ when result:
                    return chargeInfo.Type == BillingCharge.TravelFee
                        && ((TravelFeeChargeDTO)charge).TravelFeeId == chargeInfo.TravelFeeId;
                default:
                    // Also reached for any ChargeDTO subtype not listed above, so an unrecognised
                    // charge never matches.
                    return false;
            }
        }
    }
}
