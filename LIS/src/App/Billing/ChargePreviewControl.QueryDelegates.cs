using System;
using System.Collections.Generic;
using System.Linq;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.Utils;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class ChargePreviewControl
    {
        // The grid's Reload button and the billing status check box both reload the charges the
        // same way Reload does (splash, recalculation, grid refresh).
        private void OnGridReloaded(object sender, EventArgs e)
        {
            Reload();
        }

        private void OnChargesRefreshed(object sender, EventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// Delegates used by the charge, diagnosis and modifier queries of this control.
        /// </summary>
        private static class MappingDelegates
        {
            public static bool IsNotExcludedCharge(ChargeViewModel charge) => charge.Status != BillingChargeStatus.Excluded;
            // A billed charge keeps its status: the grid offers no status action on billed charges.
            public static bool IsEligibleCharge(ChargeViewModel charge) => charge.Status != BillingChargeStatus.Billed;

            public static string TrimModifierPart(string part) => part.Trim();

            public static string GetModifierCode(ModifierViewModel modifier) => modifier.Code;

            // The Modifier text is split on ',' when read back, so the codes are joined the same
            // way the modifier picker joins them.
            public static string JoinWithComma(string left, string right) => left + ResourceStrings.GetString2(248822) + right;

            public static DiagnosisViewModel ToDiagnosisViewModel(DiagnosisDTO dto) => MapDtoToDiagnosisViewModel(dto);

            public static bool HasModifierCode(ModifierDTO modifier) => !string.IsNullOrEmpty(modifier.Code);

            // The Modifier column is a checked combo keyed by Code, so the text holds the codes.
            public static string GetModifierDtoLabel(ModifierDTO modifier) => modifier.Code;
        }

        /// <summary>Modifiers whose code is one of the comma-separated parts of a charge's Modifier.</summary>
        private sealed class ModifierCodeListFilter
        {
            public string[] AllowedCodes;

            public bool IsAllowedCode(ModifierViewModel modifier) => AllowedCodes.Contains(modifier.Code);
        }

        /// <summary>Matches a modifier to the code picked at each slot position.</summary>
        private sealed class ModifierCodeFilter
        {
            public IEnumerable<string> ModifierCodes;

            public bool MatchesFirstModifierCode(ModifierViewModel modifier) => modifier.Code == ModifierCodes.ElementAtOrDefault(0);

            public bool MatchesSecondModifierCode(ModifierViewModel modifier) => modifier.Code == ModifierCodes.ElementAtOrDefault(1);

            public bool MatchesThirdModifierCode(ModifierViewModel modifier) => modifier.Code == ModifierCodes.ElementAtOrDefault(2);

            public bool MatchesFourthModifierCode(ModifierViewModel modifier) => modifier.Code == ModifierCodes.ElementAtOrDefault(3);
        }

        private sealed class Diagnosis1MatchFilter
        {
            public ChargeViewModel Charge;

            public bool MatchesDiagnosis1(DiagnosisViewModel diagnosis) => diagnosis.Id == Charge.Diagnosis1;
        }

        private sealed class Diagnosis2MatchFilter
        {
            public ChargeViewModel Charge;

            public bool MatchesDiagnosis2(DiagnosisViewModel diagnosis) => diagnosis.Id == Charge.Diagnosis2;
        }

        private sealed class Diagnosis3MatchFilter
        {
            public ChargeViewModel Charge;

            public bool MatchesDiagnosis3(DiagnosisViewModel diagnosis) => diagnosis.Id == Charge.Diagnosis3;
        }

        private sealed class Diagnosis4MatchFilter
        {
            public ChargeViewModel Charge;

            public bool MatchesDiagnosis4(DiagnosisViewModel diagnosis) => diagnosis.Id == Charge.Diagnosis4;
        }

        /// <summary>Matches a rebuilt charge to its grid row and to its permitted diagnosis slots.</summary>
        private sealed class ChargeDiagnosisFilter
        {
            public ChargeDTO Charge;

            public bool MatchesChargeView(ChargeViewModel row) => InvoicePreviewUtils.Compare(Charge, row);

            public bool IsPermittedDiagnosisOne(DiagnosisViewModel diagnosis) => diagnosis.Id == Charge.DiagnosisForInsuranceCharge.PermittedDiagnosis1Id;

            public bool IsPermittedDiagnosisTwo(DiagnosisViewModel diagnosis) => diagnosis.Id == Charge.DiagnosisForInsuranceCharge.PermittedDiagnosis2Id;

            public bool IsPermittedDiagnosisThree(DiagnosisViewModel diagnosis) => diagnosis.Id == Charge.DiagnosisForInsuranceCharge.PermittedDiagnosis3Id;

            public bool IsPermittedDiagnosisFour(DiagnosisViewModel diagnosis) => diagnosis.Id == Charge.DiagnosisForInsuranceCharge.PermittedDiagnosis4Id;
        }
    }
}
